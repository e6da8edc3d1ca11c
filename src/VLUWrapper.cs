/*
 * Reads two numeric values from a registry key under the local machine hive and turns them into a
 * RegionEnum. The main value must match one of four accepted regions; anything else becomes
 * Region_Unknown. A CN code in the secondary value overrides that result. A missing key or a
 * failed read also yields Region_Unknown.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Win32;

namespace KeyUtilities
{
    public class VLUWrapper        
    {
        public enum RegionEnum
        {
            Region_Unknown = 0,
            Region_ASIA = 2031,
            Region_JP = 4316,
            Region_US = 5388,
            Region_EU = 4309,
            Region_CN = 2032
        };

        private const string VLU_REG_PATH = "software\\Sony Corporation\\Shared Info";
        private const string VLU_REG_KEY = "dwLocation";
        private const string VLU_CN_REG_KEY = "subdwLocation";

        public static RegionEnum GetRegionEnumValue()
        {
            RegionEnum reg =   RegionEnum.Region_Unknown;
            RegionEnum sub_reg = RegionEnum.Region_Unknown;
            RegistryKey reg_key = null;
            try
            {
                reg_key = Registry.LocalMachine.OpenSubKey(VLU_REG_PATH);
                if (reg_key != null)
                {
                    // Convert.ToInt32 returns 0 for a missing value, so an absent value reads as
                    // Region_Unknown.
                    reg = (RegionEnum)Convert.ToInt32(reg_key.GetValue(VLU_REG_KEY));
                    sub_reg = (RegionEnum)Convert.ToInt32(reg_key.GetValue(VLU_CN_REG_KEY));

                    // Region_CN is not accepted from the main value. For example, a main value of
                    // 2032 becomes Region_Unknown unless the secondary value is also 2032.
                    switch (reg)
                    {
                        case RegionEnum.Region_ASIA:
                        case RegionEnum.Region_EU:
                        case RegionEnum.Region_JP:
                        case RegionEnum.Region_US:
                            break;

                        default:
                            reg = RegionEnum.Region_Unknown;
                            break;
                    }

                    // This runs after the main value is checked, so CN in the secondary value
                    // replaces even a valid main region.
                    if (sub_reg == RegionEnum.Region_CN)
                    {
                        reg = sub_reg;
                    }

                    reg_key.Close();
                }
            }
            catch (Exception)
            {
                // Non-numeric registry data makes the conversion throw; the region reads as
                // Region_Unknown and the key is still closed here.
                reg = RegionEnum.Region_Unknown;
                if (reg_key != null)
                {
                    reg_key.Close();
                }
            }

            return reg;
        }        

    }
}
