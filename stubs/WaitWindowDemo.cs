// Stand-in for the outside library WaitWindowDemo (a wait-window dialog), which no registry serves.
// The project's files only name its namespace and use none of its members, so it declares the
// namespace and nothing more.
namespace WaitWindowDemo
{
}
