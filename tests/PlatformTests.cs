/*
 * Checks that hardware platform, software platform, device family and device type values turn
 * names into numeric codes and back, and how their ==, != and Valid compare them. Theories pair a
 * name with a code and test both directions. Facts cover text that cannot be read, null operands,
 * wildcard codes that match several platforms or routers, and type names that only resolve within
 * one family.
 */
using Xunit;

// Test classes run one after another: Mono 6.8 can crash (SIGSEGV in mono_domain_assembly_search)
// when several test threads load assemblies at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GDMC.Tests
{
    public class PlatformTests
    {
        [Theory]
        [InlineData("Windows", HardwarePlatForm.WINDOWS)]
        [InlineData("LVR2", HardwarePlatForm.LVR2)]
        [InlineData("GDS", HardwarePlatForm.GDS)]
        [InlineData("LVR3", HardwarePlatForm.LVR3)]
        [InlineData("TTR4", HardwarePlatForm.TTR4)]
        [InlineData("LVR4", HardwarePlatForm.LVR4)]
        [InlineData("LVR3/LVR4", HardwarePlatForm.LVR3LVR4)]
        [InlineData("Unspecified", HardwarePlatForm.UNSPECIFIED)]
        [InlineData("0010", 0x0010)]
        public void HardwarePlatFormNameToCodeAndBack(string name, ushort code)
        {
            // Both directions are asserted so that a name always round-trips through its code.
            Assert.Equal(code, new HardwarePlatForm(name).sign);
            Assert.Equal(name, new HardwarePlatForm(code).txt);
        }

        [Fact]
        public void HardwarePlatFormUnreadableTextIsUnspecified()
        {
            // Text that is neither a known name nor hex digits gives UNSPECIFIED instead of
            // throwing.
            Assert.Equal(HardwarePlatForm.UNSPECIFIED, new HardwarePlatForm("xyz").sign);
        }

        [Fact]
        public void HardwarePlatFormMatching()
        {
            var lvr3 = new HardwarePlatForm(HardwarePlatForm.LVR3);
            var lvr4 = new HardwarePlatForm(HardwarePlatForm.LVR4);
            var wildcard = new HardwarePlatForm(HardwarePlatForm.LVR3LVR4);
            var gds = new HardwarePlatForm(HardwarePlatForm.GDS);
            var unspecified = new HardwarePlatForm();

            // The LVR3LVR4 wildcard equals either of its platforms, and with the operands in
            // either order.
            Assert.True(wildcard == lvr3);
            Assert.True(wildcard == lvr4);
            Assert.True(lvr4 == wildcard);
            Assert.True(wildcard != gds);
            // Two platforms that both fall under the wildcard still differ, so matching is not
            // transitive.
            Assert.True(lvr3 != lvr4);
            // Valid is one-sided: a concrete platform accepts a default-constructed argument, but
            // the default value rejects a concrete one.
            Assert.True(gds.Valid(unspecified));
            Assert.False(unspecified.Valid(gds));
            // Comparing with null does not throw, and == gives false with null on either side.
            Assert.False(gds == null);
            Assert.True(null != gds);
        }

        [Theory]
        [InlineData("None", SoftwarePlatForm.NONE)]
        [InlineData("CE5", SoftwarePlatForm.CE5)]
        [InlineData("CE6", SoftwarePlatForm.CE6)]
        [InlineData("Windows", SoftwarePlatForm.WINDOWS)]
        [InlineData("Unspecified", SoftwarePlatForm.UNSPECIFIED)]
        [InlineData("0007", 0x0007)]
        public void SoftwarePlatFormNameToCodeAndBack(string name, ushort code)
        {
            Assert.Equal(code, new SoftwarePlatForm(name).sign);
            Assert.Equal(name, new SoftwarePlatForm(code).txt);
        }

        [Fact]
        public void SoftwarePlatFormMatching()
        {
            var ce6 = new SoftwarePlatForm(SoftwarePlatForm.CE6);
            // "xyz" is unreadable text, so this value is expected to act as unspecified in the
            // Valid checks below.
            var unspecified = new SoftwarePlatForm("xyz");

            Assert.True(ce6 == new SoftwarePlatForm("CE6"));
            Assert.True(ce6 != new SoftwarePlatForm(SoftwarePlatForm.CE5));
            Assert.True(ce6.Valid(unspecified));
            Assert.False(unspecified.Valid(ce6));
            Assert.False(ce6 == null);
            Assert.True(null != ce6);
        }

        [Theory]
        [InlineData(HardwarePlatForm.GDS, "Gesysense")]
        [InlineData(HardwarePlatForm.TTR4, "Gesysense")]
        [InlineData(HardwarePlatForm.LVR3, "Easylon")]
        [InlineData(HardwarePlatForm.UNSPECIFIED, "Easylon")]
        public void DeviceFamilyFromHardwarePlatForm(ushort platform, string family)
        {
            var fam = new DeviceFamily();
            fam.DeviceFamilyFromHardwarePlatForm(platform);
            Assert.Equal(family, fam.txt);
            // The derived family name must parse back to the same code.
            Assert.Equal(fam.sign, new DeviceFamily(family).sign);
        }

        [Fact]
        public void DeviceFamilyNamesAndMatching()
        {
            Assert.Equal(DeviceFamily.UNSPECIFIED, new DeviceFamily("xyz").sign);
            Assert.Equal("0005", new DeviceFamily(5).txt);
            // A default-constructed family compares equal to EASYLON.
            Assert.True(new DeviceFamily(DeviceFamily.EASYLON) == new DeviceFamily());
            Assert.True(new DeviceFamily(DeviceFamily.EASYLON) != new DeviceFamily(DeviceFamily.GESYSENSE));
            Assert.False(new DeviceFamily() == null);
            Assert.True(null != new DeviceFamily());
        }

        [Fact]
        public void DeviceTypeIsNamedByItsFamily()
        {
            // The same type code 3 has a different name in each family, and with no family it
            // falls back to hex text.
            Assert.Equal("Delta 1000 GESYSENSE (LVR2)", new DeviceType(DeviceFamily.GESYSENSE, 3).txt);
            Assert.Equal("3 Port Router Seldarel LVR2", new DeviceType(DeviceFamily.EASYLON, 3).txt);
            Assert.Equal("0003", new DeviceType(DeviceFamily.UNSPECIFIED, 3).txt);
            Assert.Equal(3, new DeviceType("Gesysense", "Delta 1000 GESYSENSE (LVR2)").sign);
            Assert.Equal(DeviceType.TwoorThreePortRouterSeldarelCEAGLVR3LVR4,
                         new DeviceType("Easylon", "2/3 Port Router Seldarel/GALMEZO LVR3/LVR4").sign);
            // A name from the Easylon table parsed under Gesysense is not found and gives
            // UNSPECIFIED.
            Assert.Equal(DeviceType.UNSPECIFIED, new DeviceType("Gesysense", "3 Port Router Seldarel LVR2").sign);
        }

        [Theory]
        [InlineData(DeviceType.TwoorThreePortRouterSeldarelCEAGLVR2, DeviceType.TwoPortRouterSeldarelLVR2, true)]
        [InlineData(DeviceType.TwoorThreePortRouterSeldarelCEAGLVR2, DeviceType.IFSFLONIPRouterLVR2, false)]
        [InlineData(DeviceType.TwoorThreePortRouterSeldarelCEAGLVR3LVR4, DeviceType.TwoPortRouterSeldarelLVR3, true)]
        [InlineData(DeviceType.TwoorThreePortRouterSeldarelCEAGLVR3LVR4, DeviceType.IFSFLONIPRouterLVR3, false)]
        [InlineData(DeviceType.TwoorThreePortRouterSeldarelCEAGLVR2, DeviceType.TwoPortRouterSeldarelLVR3, false)]
        public void DeviceTypeRouterWildcardsMatchBothWays(ushort wildcard, ushort router, bool matches)
        {
            var stored = new DeviceType(DeviceFamily.EASYLON, wildcard);
            var device = new DeviceType(DeviceFamily.EASYLON, router);
            Assert.Equal(matches, stored == device);
            Assert.Equal(matches, device == stored);
        }

        [Fact]
        public void DeviceTypeOfAnotherFamilyFails()
        {
            var router = new DeviceType(DeviceFamily.EASYLON, 3);
            // The same code in another family is a mismatch, yet a fully unspecified type matches.
            Assert.True(router != new DeviceType(DeviceFamily.GESYSENSE, 3));
            Assert.True(router == new DeviceType(DeviceFamily.UNSPECIFIED, DeviceType.UNSPECIFIED));
            Assert.False(router == null);
            Assert.True(null != router);
        }

        [Fact]
        public void DeviceDataHoldsPlatformAndType()
        {
            var device = new tDeviceData();
            device.hw_plat.txt = "TTR4";
            // The family is derived before the type text is set. The resulting sign is then
            // checked against a type parsed explicitly under Gesysense.
            device.device_typ.Fam.DeviceFamilyFromHardwarePlatForm(device.hw_plat.sign);
            device.device_typ.txt = DeviceType.TXT_GesysenseReceiverLANTTR4;
            Assert.Equal(DeviceType.GesysenseReceiverLANTTR4, device.device_typ.sign);
            Assert.True(device.device_typ == new DeviceType("Gesysense", "Gesysense Receiver LAN (TTR4)"));
        }
    }
}
