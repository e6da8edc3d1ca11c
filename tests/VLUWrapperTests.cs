/*
 * Tests VLUWrapper's region lookup by writing registry values under its own key path and then
 * asking it for the region. Read rebuilds the key from scratch for each case, so only the given
 * values count, and null leaves a value unwritten.
 */
using System;
using System.IO;
using System.Reflection;

using KeyUtilities;
using Microsoft.Win32;
using Xunit;

public class VLUWrapperTests
{
    /// <summary>
    /// Reads the wrapper's private constant so the tests write exactly where it reads;
    /// GetRawConstantValue requires the field to be a const.
    /// </summary>
    private static readonly string KeyPath = (string)typeof(VLUWrapper)
        .GetField("VLU_REG_PATH", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();

    static VLUWrapperTests()
    {
        // Mono's registry is file-backed: keep it in a fresh folder, never the machine's own store.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH",
            Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
    }

    private static VLUWrapper.RegionEnum Read(object main, object sub)
    {
        // Passing false lets a missing key pass silently, which clears whatever an earlier case
        // left.
        Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
        if (main != null)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
            {
                key.SetValue("dwLocation", main);
                if (sub != null)
                {
                    key.SetValue("subdwLocation", sub);
                }
            }
        }
        return VLUWrapper.GetRegionEnumValue();
    }

    [Fact]
    public void ReadsRegionFromMainEntry()
    {
        Assert.Equal(VLUWrapper.RegionEnum.Region_JP, Read((int)VLUWrapper.RegionEnum.Region_JP, null));
    }

    /// <summary>
    /// A sub entry is expected to override main, while main CN alone or a non-numeric sub yields
    /// Unknown.
    /// </summary>
    [Theory]
    [InlineData((int)VLUWrapper.RegionEnum.Region_CN, null, VLUWrapper.RegionEnum.Region_Unknown)]
    [InlineData((int)VLUWrapper.RegionEnum.Region_JP, (int)VLUWrapper.RegionEnum.Region_CN, VLUWrapper.RegionEnum.Region_CN)]
    [InlineData(null, null, VLUWrapper.RegionEnum.Region_Unknown)]
    [InlineData((int)VLUWrapper.RegionEnum.Region_CN, "not a number", VLUWrapper.RegionEnum.Region_Unknown)]
    public void AppliesRegionRules(object main, object sub, VLUWrapper.RegionEnum expected)
    {
        Assert.Equal(expected, Read(main, sub));
    }
}
