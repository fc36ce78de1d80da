/*
 * Produces text files by reading a template under BasePath, replacing placeholder strings and
 * writing the result back to disk. Every path suffix, placeholder, replacement, encoding name and
 * format string comes from GetProtectedString by numeric key. ApplyVariantPatch swaps one
 * placeholder for one of two static values. ApplyVersionPatch swaps five placeholders with a set
 * chosen by version band and, in the top band, computes addresses from FirmwareOffset, which must
 * be set before it is called. SetFirmwareVersion fills in a default CurSysFWVerNo from HXSrlName
 * when the PLC's current firmware info is missing.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using System.IO;
namespace FirmwareFiles
{
    class FirmwarePatcher
    {
        /// <summary>
        /// Destination of ApplyVariantPatch only; ApplyVersionPatch writes under BasePath.
        /// </summary>
        public static string OutputPath;
        public static string BasePath;
        /// <summary>
        /// ReplaceValueA and ReplaceValueB are the two values ApplyVariantPatch chooses between;
        /// both are public, so callers can override the defaults.
        /// </summary>
        public static string ReplaceValueA;
        public static string ReplaceValueB;
        /// <summary>
        /// Added to the base address only for versions 105 and up; zero unless a caller sets it.
        /// </summary>
        public static UInt32 FirmwareOffset;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyVariantPatch(bool useValueA)
        {
            string content = "";
            // Read with an encoding named by a fetched string, but File.WriteAllText writes with
            // its default UTF-8 encoding.
            content = File.ReadAllText(BasePath + Resources2.ActivationGuard.GetProtectedString(62968), Encoding.GetEncoding(Resources2.ActivationGuard.GetProtectedString(10294)));
            // Both branches replace the same placeholder; only the inserted value differs.
            if (useValueA == true)
            {
                // String.Replace swaps every occurrence and leaves the text unchanged when the
                // placeholder is absent.
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63008), ReplaceValueA);
            }
            else
            {
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63008), ReplaceValueB);
            }
            File.WriteAllText(OutputPath, content);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyVersionPatch(short version)
        {
            string content = "";
            content = File.ReadAllText(BasePath + Resources2.ActivationGuard.GetProtectedString(63028), Encoding.GetEncoding(Resources2.ActivationGuard.GetProtectedString(10294)));
            // Bands are below 16, 16 to 99, and 100 and up; since version is a short, negative
            // values fall into the first band.
            if (version < 16)
            {
                // Each band replaces the same five placeholders; the fourth replacement value is
                // shared by all bands and the third by the first two.
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63008), Resources2.ActivationGuard.GetProtectedString(63062));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63086), Resources2.ActivationGuard.GetProtectedString(63106));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63122), Resources2.ActivationGuard.GetProtectedString(63142));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63166), Resources2.ActivationGuard.GetProtectedString(63186));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63202), Resources2.ActivationGuard.GetProtectedString(63222));
            }
            else if (version < 100)
            {
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63008), Resources2.ActivationGuard.GetProtectedString(63246));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63086), Resources2.ActivationGuard.GetProtectedString(63270));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63122), Resources2.ActivationGuard.GetProtectedString(63142));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63166), Resources2.ActivationGuard.GetProtectedString(63186));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63202), Resources2.ActivationGuard.GetProtectedString(63288));
            }
            else
            {
                // Versions 100 to 104 keep this fixed address.
                UInt32 baseAddress = 0x80C0000;
                if (version >= 105)
                {
                    // Example: with FirmwareOffset 0x20000 the base becomes 0x80A0000; with the
                    // default 0 it is 0x8080000.
                    baseAddress = 0x8080000 + FirmwareOffset;
                }
                // The address is rendered with a fetched format string and prefixed by another
                // fetched string.
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63008), Resources2.ActivationGuard.GetProtectedString(54374) + baseAddress.ToString(Resources2.ActivationGuard.GetProtectedString(49088)));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63086), Resources2.ActivationGuard.GetProtectedString(63312));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63122), Resources2.ActivationGuard.GetProtectedString(63330));
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63166), Resources2.ActivationGuard.GetProtectedString(63186));
                // The second address sits 0x1000 above the base: 0x80C1000 for version 100, or
                // 0x8081000 for version 105 with zero offset.
                content = content.Replace(Resources2.ActivationGuard.GetProtectedString(63202), Resources2.ActivationGuard.GetProtectedString(54374) + (baseAddress + 0x1000).ToString(Resources2.ActivationGuard.GetProtectedString(49088)));
            }
            // Writes to BasePath plus its own suffix, not to OutputPath.
            File.WriteAllText(BasePath + Resources2.ActivationGuard.GetProtectedString(63354), content);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFirmwareVersion(PLC plc)
        {
            // Acts only when the firmware message is null or empty or the version number is zero;
            // otherwise the PLC's values are left as they are.
            if (plc.VerInfo.FWInfo.CurFWVerMes == null || plc.VerInfo.FWInfo.CurFWVerMes == "" || plc.VerInfo.FWInfo.CurSysFWVerNo == 0)
            {
                // Names are compared with ==, an ordinal case-sensitive match; a name in none of
                // the three groups leaves CurSysFWVerNo unchanged.
                if (plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(51866) ||
                    plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(10854) ||
                    plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(10874) ||
                    plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(10820) ||
                    plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(10832))
                {
                    // If this number is later passed to ApplyVersionPatch, 16 selects its middle
                    // band.
                    plc.VerInfo.FWInfo.CurSysFWVerNo = 16;
                }
                else if (plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(51902) ||
                        plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(10808) ||
                        plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(10844) ||
                        plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(10864))
                {
                    // A value of 5 would fall in ApplyVersionPatch's lowest band.
                    plc.VerInfo.FWInfo.CurSysFWVerNo = 5;
                }
                else if (plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(60730) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(60740) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(60750) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(60776) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(60786) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(60796) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(63370) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(63380) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(63390) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(63400) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(63412) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(51934) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(51962) ||
                         plc.VerInfo.SelInfo.HXSrlName == Resources2.ActivationGuard.GetProtectedString(63424))
                {
                    // A value of 105 would reach ApplyVersionPatch's top band, where
                    // FirmwareOffset is applied.
                    plc.VerInfo.FWInfo.CurSysFWVerNo = 105;
                }
            }
        }
        /// <summary>
        /// Both paths are built from the startup folder plus fetched suffixes; FirmwareOffset
        /// starts at zero.
        /// </summary>
        static FirmwarePatcher()
        {
            OutputPath = App.Logging.AppHelper.StartupFolder + Resources2.ActivationGuard.GetProtectedString(63434);
            BasePath = App.Logging.AppHelper.StartupFolder + Resources2.ActivationGuard.GetProtectedString(53036);
            ReplaceValueA = Resources2.ActivationGuard.GetProtectedString(63566);
            ReplaceValueB = Resources2.ActivationGuard.GetProtectedString(64472);
            FirmwareOffset = 0;
        }
    }
}
