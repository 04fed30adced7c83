namespace GDMC.Properties
{
}
