/*
 * Supplies localized UI text for several configuration, help and remote forms by reading
 * section/key pairs through MultiLanguage.iniReader on first access. Each struct groups the
 * strings of one INI section. Every string property follows the same pattern: while its private
 * cache field is null it calls ReadLangStrValue(section, key), stores the result, and later reads
 * return the stored value. Two members instead build string arrays, filling them entry by entry
 * from numbered keys. Because the holders are structs, a cached value exists only in the instance
 * the getter ran on, so a copy taken before the first read has to load the string again.
 */
using System;

namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangPLSRConfigFormStruct
        {
            /// <summary>
            /// Backing cache for AbsolutePosition. Like the other PLSRConfigForm caches, null means
            /// the value has not been loaded yet.
            /// </summary>
            private string absolutePositionCache;
            /// <summary>
            /// Text for the PWM entry, read from key PWM in section PLSRConfigForm the first time
            /// it is asked for.
            /// </summary>
            public string PWM
            {
                get
                {
                    // The null test doubles as the loaded flag, so a null return from
                    // ReadLangStrValue is not kept and the next access reads again.
                    if (pwmCache == null) pwmCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "PWM");
                    return pwmCache;
                }
            }

            /// <summary>
            /// Every property in this struct uses section PLSRConfigForm and a key spelled exactly
            /// like the property name. Renaming the property changes nothing that is read, but
            /// editing the key string does.
            /// </summary>
            public string PLSRS
            {
                get
                {
                    if (plsrsCache == null) plsrsCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "PLSRS");
                    return plsrsCache;
                }
            }

            public string PLSRC
            {
                get
                {
                    if ( plsrcCache == null) plsrcCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "PLSRC");
                    return plsrcCache;
                }
            }

            public string DPLSRC
            {
                get
                {
                    if ( dplsrcCache == null) dplsrcCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "DPLSRC");
                    return dplsrcCache;
                }
            }

            /// <summary>
            /// Same lazy read with key ZRN. The first call costs one INI lookup; later calls on
            /// this instance only test the field.
            /// </summary>
            public string ZRN
            {
                get
                {
                    if ( zrnCache == null) zrnCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "ZRN");
                    return zrnCache;
                }
            }

            public string DRVI
            {
                get
                {
                    if ( drviCache == null) drviCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "DRVI");
                    return drviCache;
                }
            }

            public string DRVA
            {
                get
                {
                    if (drvaCache == null) drvaCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "DRVA");
                    return drvaCache;
                }
            }

            public string FOLLOW
            {
                get
                {
                    if (followCache == null) followCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "FOLLOW");
                    return followCache;
                }
            }

            public string LINE
            {
                get
                {
                    if (lineCache == null) lineCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "LINE");
                    return lineCache;
                }
            }

            /// <summary>
            /// Direction is cached on its own, so reading it does not preload any neighbouring
            /// entry such as OutputPulse.
            /// </summary>
            public string Direction
            {
                get
                {
                    if (directionCache == null) directionCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "Direction");
                    return directionCache;
                }
            }

            public string OutputPulse
            {
                get
                {
                    if (outputPulseCache == null) outputPulseCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "OutputPulse");
                    return outputPulseCache;
                }
            }

            /// <summary>
            /// WithAccelDecel and WithoutAccelDecel are separate keys with separate caches. Loading
            /// one leaves the other null until its own getter runs.
            /// </summary>
            public string WithAccelDecel
            {
                get
                {
                    if (withAccelDecelCache == null) withAccelDecelCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "WithAccelDecel");
                    return withAccelDecelCache;
                }
            }

            public string WithoutAccelDecel
            {
                get
                {
                    if (withoutAccelDecelCache == null) withoutAccelDecelCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "WithoutAccelDecel");
                    return withoutAccelDecelCache;
                }
            }

            /// <summary>
            /// Continuous and Single are independent entries read the same way. Neither getter
            /// touches the other's cache.
            /// </summary>
            public string Continuous
            {
                get
                {
                    if (continuousCache == null) continuousCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "Continuous");
                    return continuousCache;
                }
            }

            public string Single
            {
                get
                {
                    if (singleCache == null) singleCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "Single");
                    return singleCache;
                }
            }

            /// <summary>
            /// Relative and absolute position text are kept in distinct fields, so each costs one
            /// INI read on its first use.
            /// </summary>
            public string RelativePosition
            {
                get
                {
                    if (relativePositionCache == null) relativePositionCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "RelativePosition");
                    return relativePositionCache;
                }
            }

            public string AbsolutePosition
            {
                get
                {
                    // Only this getter writes absolutePositionCache. Once it is filled, later
                    // reads return it without consulting iniReader.
                    if (absolutePositionCache == null) absolutePositionCache = MultiLanguage.iniReader.ReadLangStrValue("PLSRConfigForm", "AbsolutePosition");

                    return absolutePositionCache;
                }
            }
        }

        /// <summary>
        /// Strings for the PID configuration form, all drawn from section PIDConfigForm with keys
        /// named after the properties.
        /// </summary>
        public struct LangPIDConfigFormStruct
        {
            /// <summary>
            /// One cache per property. A default-constructed struct starts with all three null,
            /// meaning nothing has been read yet.
            /// </summary>
            private string holdMemRegAddrCache, regRangeCache, cantReadCache;

            public string HoldMemRegAddr
            {
                get
                {
                    if (holdMemRegAddrCache == null) holdMemRegAddrCache = MultiLanguage.iniReader.ReadLangStrValue("PIDConfigForm", "HoldMemRegAddr");
                    return holdMemRegAddrCache;
                }
            }

            public string RegRange
            {
                get
                {
                    if (regRangeCache == null) regRangeCache = MultiLanguage.iniReader.ReadLangStrValue("PIDConfigForm", "RegRange");
                    return regRangeCache;
                }
            }

            public string CantRead
            {
                get
                {
                    // CantRead is loaded lazily like the others, so an exception from iniReader
                    // surfaces at the first use of this text rather than when the struct is
                    // created.
                    if (cantReadCache == null) cantReadCache = MultiLanguage.iniReader.ReadLangStrValue("PIDConfigForm", "CantRead");
                    return cantReadCache;
                }
            }
        }

        /// <summary>
        /// Text for section BDInfoForm, holding the two entries BDNone and BDSerialPort, each
        /// cached separately.
        /// </summary>
        public struct LangBDInfoFormStruct
        {
            private string bdNoneCache, bdSerialPortCache;

            public string BDNone
            {
                get
                {
                    if (bdNoneCache == null) bdNoneCache = MultiLanguage.iniReader.ReadLangStrValue("BDInfoForm", "BDNone");
                    return bdNoneCache;
                }
            }

            public string BDSerialPort
            {
                get
                {
                    if (bdSerialPortCache == null) bdSerialPortCache = MultiLanguage.iniReader.ReadLangStrValue("BDInfoForm", "BDSerialPort");
                    return bdSerialPortCache;
                }
            }
        }

        /// <summary>
        /// Provides a localized name table read from section OperandType, exposed as one string
        /// array rather than as individual properties.
        /// </summary>
        public struct LangOperandTypeStruct
        {
            /// <summary>
            /// Null until LoadTypes runs; after that it refers to the filled twelve-element array.
            /// </summary>
            private string[] typeCache;

            /// <summary>
            /// Returns the cached array itself, so a caller that writes into an element changes the
            /// text every later reader of this instance sees.
            /// </summary>
            public string[] Type
            {
                get
                {
                    // LoadTypes assigns typeCache before returning, so the following line returns
                    // the filled array.
                    if (typeCache == null) LoadTypes();
                    return typeCache;
                }
            }

            private void LoadTypes()
            {
                // Twelve slots read with keys S0 through S11. For example, index 3 holds the value
                // of key S3, so each array index matches its key suffix.
                typeCache = new string[12];
                for (int i = 0; i < typeCache.Length; i++)
                    typeCache[i] = MultiLanguage.iniReader.ReadLangStrValue("OperandType", "S" + i);
            }
        }

        /// <summary>
        /// Help text for instruction operands and categories: eleven single strings from section
        /// InstHelp, plus an operand-type table and an instruction-class table that come from other
        /// sections.
        /// </summary>
        public struct LangInstHelpStruct
        {
            private string operandCache, bitOperatorCache, wordOperatorCache, dWordOperatorCache, allowConstantCache,
                allowPLabelCache, allowILabelCache, operatorTypeCache, bitTypeCache, wordTypeCache, classCache;

            /// <summary>
            /// A struct field stored inline, so its Type cache lives inside whichever InstHelp
            /// value it is reached through.
            /// </summary>
            public LangOperandTypeStruct OperandType;

            private string[] instClassCache;

            /// <summary>
            /// All eleven single InstHelp strings use the read-once pattern, with a key text equal
            /// to the property name.
            /// </summary>
            public string Operand
            {
                get
                {
                    if (operandCache == null) operandCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "Operand");
                    return operandCache;
                }
            }

            public string BitOperator
            {
                get
                {
                    if (bitOperatorCache == null) bitOperatorCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "BitOperator");
                    return bitOperatorCache;
                }
            }

            public string WordOperator
            {
                get
                {
                    if (wordOperatorCache == null) wordOperatorCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "WordOperator");
                    return wordOperatorCache;
                }
            }

            public string DWordOperator
            {
                get
                {
                    if (dWordOperatorCache == null) dWordOperatorCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "DWordOperator");
                    return dWordOperatorCache;
                }
            }

            public string AllowConstant
            {
                get
                {
                    if (allowConstantCache == null) allowConstantCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "AllowConstant");
                    return allowConstantCache;
                }
            }

            public string AllowPLabel
            {
                get
                {
                    if (allowPLabelCache == null) allowPLabelCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "AllowPLabel");
                    return allowPLabelCache;
                }
            }

            public string AllowILabel
            {
                get
                {
                    if (allowILabelCache == null) allowILabelCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "AllowILabel");
                    return allowILabelCache;
                }
            }

            /// <summary>
            /// OperatorType, BitType and WordType are three independent keys in the same section,
            /// each with its own cache.
            /// </summary>
            public string OperatorType
            {
                get
                {
                    if (operatorTypeCache == null) operatorTypeCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "OperatorType");
                    return operatorTypeCache;
                }
            }

            public string BitType
            {
                get
                {
                    if (bitTypeCache == null) bitTypeCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "BitType");
                    return bitTypeCache;
                }
            }

            public string WordType
            {
                get
                {
                    if (wordTypeCache == null) wordTypeCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "WordType");
                    return wordTypeCache;
                }
            }

            public string Class
            {
                get
                {
                    // Class is a single InstHelp string. It is separate from InstClass below,
                    // which reads from section InstClass.
                    if (classCache == null) classCache = MultiLanguage.iniReader.ReadLangStrValue("InstHelp", "Class");
                    return classCache;
                }
            }
            
            /// <summary>
            /// Returns the cached array after LoadInstClasses fills it on first access. The same
            /// array is handed to every caller of this instance.
            /// </summary>
            public string[] InstClass
            {
                get
                {
                    if (instClassCache == null) LoadInstClasses();
                    return instClassCache;
                }
            }

            private void LoadInstClasses()
            {
                // The array has twelve slots but the loop starts at 1. Index 0 is left null, and
                // indices 1 to 11 hold keys Class1 to Class11; for example, InstClass[4] is the
                // value of key Class4.
                instClassCache = new string[12];
                for (int i = 1; i < instClassCache.Length; i++)
                    instClassCache[i] = MultiLanguage.iniReader.ReadLangStrValue("InstClass", "Class" + i);
            }
        }

        /// <summary>
        /// Messages for the dialog that adds register communication entries, read from section
        /// AddRegCommForm.
        /// </summary>
        public struct AddRegCommFormStruct
        {
            private string regExistedCache, addSuccessCache, regNumberErrorCache;

            public string RegExisted
            {
                get
                {
                    if (regExistedCache == null) regExistedCache = MultiLanguage.iniReader.ReadLangStrValue("AddRegCommForm", "RegExisted");
                    return regExistedCache;
                }
            }

            public string AddSuccess
            {
                get
                {
                    if (addSuccessCache == null) addSuccessCache = MultiLanguage.iniReader.ReadLangStrValue("AddRegCommForm", "AddSuccess");
                    return addSuccessCache;
                }
            }

            public string RegNumberError
            {
                get
                {
                    if (regNumberErrorCache == null) regNumberErrorCache = MultiLanguage.iniReader.ReadLangStrValue("AddRegCommForm", "RegNumberError");
                    return regNumberErrorCache;
                }
            }
        }

        /// <summary>
        /// Error messages for the remote configuration form. The struct name differs from its INI
        /// section, which is RemoteForm.
        /// </summary>
        public struct ConfigRemoteFormStruct
        {
            /// <summary>
            /// Four caches, one per message, each filled independently on the first read of its
            /// property.
            /// </summary>
            private string heartbeatErrorCache, writeErrorCache, dataReportErrorCache, dataDownlinkErrorCache;

            public string HeartbeatError
            {
                get
                {
                    if (heartbeatErrorCache == null) heartbeatErrorCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteForm", "HeartbeatError");
                    return heartbeatErrorCache;
                }
            }

            public string WriteError
            {
                get
                {
                    if (writeErrorCache == null) writeErrorCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteForm", "WriteError");
                    return writeErrorCache;
                }
            }

            public string DataReportError
            {
                get
                {
                    if (dataReportErrorCache == null) dataReportErrorCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteForm", "DataReportError");
                    return dataReportErrorCache;
                }
            }

            public string DataDownlinkError
            {
                get
                {
                    if (dataDownlinkErrorCache == null) dataDownlinkErrorCache = MultiLanguage.iniReader.ReadLangStrValue("RemoteForm", "DataDownlinkError");
                    return dataDownlinkErrorCache;
                }
            }
        }

        public partial struct DataDrawFormStruct
        {
            /// <summary>
            /// The first six fields back the properties below, each paired with the DataDrawForm
            /// key of the same name.
            /// </summary>
            private string xCoordinateOffsetCache, yCoordinateOffsetCache, xCoordinateCache, figure1ChannelCache, figure2ChannelCache, singlePointMonitorCache,
                multipointDisplayText, bitShapingText, bitFloatText, oscilloscopeMonitorText;

            /// <summary>
            /// Axis-offset labels for the drawing form. The X and Y offsets use separate keys and
            /// caches.
            /// </summary>
            public string XCoordinateOffset
            {
                get
                {
                    if (xCoordinateOffsetCache == null) xCoordinateOffsetCache = MultiLanguage.iniReader.ReadLangStrValue("DataDrawForm", "XCoordinateOffset");
                    return xCoordinateOffsetCache;
                }
            }

            public string YCoordinateOffset
            {
                get
                {
                    if (yCoordinateOffsetCache == null) yCoordinateOffsetCache = MultiLanguage.iniReader.ReadLangStrValue("DataDrawForm", "YCoordinateOffset");
                    return yCoordinateOffsetCache;
                }
            }

            public string XCoordinate
            {
                get
                {
                    if (xCoordinateCache == null) xCoordinateCache = MultiLanguage.iniReader.ReadLangStrValue("DataDrawForm", "XCoordinate");
                    return xCoordinateCache;
                }
            }

            /// <summary>
            /// Figure1_Channel and Figure2_Channel keep the underscore in both the property name
            /// and the INI key.
            /// </summary>
            public string Figure1_Channel
            {
                get
                {
                    if (figure1ChannelCache == null) figure1ChannelCache = MultiLanguage.iniReader.ReadLangStrValue("DataDrawForm", "Figure1_Channel");
                    return figure1ChannelCache;
                }
            }

            public string Figure2_Channel
            {
                get
                {
                    if (figure2ChannelCache == null) figure2ChannelCache = MultiLanguage.iniReader.ReadLangStrValue("DataDrawForm", "Figure2_Channel");
                    return figure2ChannelCache;
                }
            }

            public string SinglePointMonitor
            {
                get
                {
                    // The first access reads SinglePointMonitor from DataDrawForm, and later ones
                    // return the stored string.
                    if (singlePointMonitorCache == null) singlePointMonitorCache = MultiLanguage.iniReader.ReadLangStrValue("DataDrawForm", "SinglePointMonitor");
                    return singlePointMonitorCache;
                }
            }
        }
    }
}
