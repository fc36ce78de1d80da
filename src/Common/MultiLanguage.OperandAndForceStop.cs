/*
 * Supplies localized interface strings for several forms, each exposed as a read-only property on
 * a nested struct of the static MultiLanguage class. Every getter follows the same lazy pattern.
 * If its private cache field is still null, it calls MultiLanguage.iniReader.ReadLangStrValue with
 * a section name and a key name, both produced by Resources2.ActivationGuard.GetProtectedString
 * from numeric ids, then stores and returns the result. Within one struct every getter passes the
 * same section id, so the section picks the form and the key picks the entry.
 * MultiLanguage.iniReader is dereferenced on the first access of any property, so it must be
 * assigned before any of these getters runs.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangEditIPDeviceFormStruct
        {
            /// <summary>
            /// The cache lives inside the struct instance the getter runs on. If a caller holds
            /// this struct in a readonly field, or reaches it through a member that returns it by
            /// value, the getter works on a temporary copy. The cached string is then thrown away
            /// with that copy, and each access repeats the lookup.
            /// </summary>
            public string ExistStation
            {
                get
                {
                    // Both GetProtectedString calls and the ReadLangStrValue call happen only on a
                    // miss. On a hit the method returns the field without touching Resources2 or
                    // iniReader. Section id 40306 is shared by every property of this struct,
                    // while the second id selects the entry.
                    if (existStationCache == null) existStationCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40756));
                    // If ReadLangStrValue returned null, the field stays null, so the next access
                    // performs the whole lookup again instead of returning a cached value. Any
                    // non-null result is kept for the life of this instance.
                    return existStationCache;
                }
            }

            /// <summary>
            /// Same lazy read with key id 40784. Two threads reading a fresh instance at the same
            /// moment can both see null and both perform the lookup. The later assignment
            /// overwrites the earlier one, and each caller returns the field as it finds it after
            /// its own store.
            /// </summary>
            public string InputModeShieldTblErr
            {
                get
                {
                    if (inputModeShieldTblErrCache == null) inputModeShieldTblErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40784));
                    return inputModeShieldTblErrCache;
                }
            }

            /// <summary>
            /// Each property owns a separate cache field, so loading this entry (key id 40830)
            /// leaves every other field of the struct untouched and still null.
            /// </summary>
            public string MainShieldTblInputErr
            {
                get
                {
                    if (mainShieldTblInputErrCache == null) mainShieldTblInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40830));
                    return mainShieldTblInputErrCache;
                }
            }

            /// <summary>
            /// Key id 40876 under the shared section 40306. The value is read once per instance, as
            /// with the neighbouring getters.
            /// </summary>
            public string Station_IPTblInputErr
            {
                get
                {
                    if (station_IPTblInputErrCache == null) station_IPTblInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40876));
                    return station_IPTblInputErrCache;
                }
            }

            /// <summary>
            /// Worked trace for this getter and its siblings follows in the next line's comment.
            /// </summary>
            public string SendDelayTimeErr
            {
                get
                {
                    // On a fresh instance sendDelayTimeErrCache is null, so the first get calls
                    // ReadLangStrValue(section from 40306, key from 40922) and stores the returned
                    // string. A second get on the same instance finds the field non-null and
                    // returns it straight away, with no file or resource access.
                    if (sendDelayTimeErrCache == null) sendDelayTimeErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40922));
                    return sendDelayTimeErrCache;
                }
            }

            /// <summary>
            /// Key id 40958. Like the others, nothing here changes the string after it is loaded.
            /// Whatever ReadLangStrValue returned on the first successful read is what every later
            /// call sees.
            /// </summary>
            public string MainModeProtocalSelErr
            {
                get
                {
                    if (mainModeProtocalSelErrCache == null) mainModeProtocalSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40958));
                    return mainModeProtocalSelErrCache;
                }
            }

            /// <summary>
            /// Key id 41006, read lazily under section 40306. The first access on an instance pays
            /// the lookup cost and later accesses are field reads.
            /// </summary>
            public string ComportProtocalSelErr
            {
                get
                {
                    if (comportProtocalSelErrCache == null) comportProtocalSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41006));
                    return comportProtocalSelErrCache;
                }
            }

            /// <summary>
            /// Key id 41052. The lookup runs only when this particular property is read, not when
            /// the struct is created.
            /// </summary>
            public string CheckSelErr
            {
                get
                {
                    if (checkSelErrCache == null) checkSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41052));
                    return checkSelErrCache;
                }
            }

            /// <summary>
            /// Key id 41078 in section 40306. A null result from the reader leaves the cache empty,
            /// so the read is retried next time.
            /// </summary>
            public string StopBitSelErr
            {
                get
                {
                    if (stopBitSelErrCache == null) stopBitSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41078));
                    return stopBitSelErrCache;
                }
            }

            /// <summary>
            /// Key id 41108, cached in dataBitSelErrCache once a non-null string comes back.
            /// </summary>
            public string DataBitSelErr
            {
                get
                {
                    if (dataBitSelErrCache == null) dataBitSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41108));
                    return dataBitSelErrCache;
                }
            }

            /// <summary>
            /// Key id 41138. This getter and the two above it each hold their own cache and load
            /// independently.
            /// </summary>
            public string BaudrateSelErr
            {
                get
                {
                    if (baudrateSelErrCache == null) baudrateSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41138));
                    return baudrateSelErrCache;
                }
            }

            /// <summary>
            /// Key id 41170. Reading this property does not load UserNameLen, even though the two
            /// are adjacent, because they share no cache field.
            /// </summary>
            public string PswLen
            {
                get
                {
                    if (pswLenCache == null) pswLenCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41170));
                    return pswLenCache;
                }
            }

            /// <summary>
            /// Key id 41186 under the same section id as every other property of this struct.
            /// </summary>
            public string UserNameLen
            {
                get
                {
                    if (userNameLenCache == null) userNameLenCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41186));
                    return userNameLenCache;
                }
            }

            /// <summary>
            /// Server2PortInputErr and Server1PortInputErr below use different keys (41212 and
            /// 41254), so the two strings can differ per language even though the lookups are
            /// otherwise identical.
            /// </summary>
            public string Server2PortInputErr
            {
                get
                {
                    if (server2PortInputErrCache == null) server2PortInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41212));
                    return server2PortInputErrCache;
                }
            }

            public string Server1PortInputErr
            {
                get
                {
                    // Only the key argument differs from the Server2 variant above; the section
                    // call is the same 40306 lookup.
                    if (server1PortInputErrCache == null) server1PortInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41254));
                    return server1PortInputErrCache;
                }
            }

            public string PortInputErr
            {
                get
                {
                    // Key id 41296. The value is loaded on first use and then reused for the life
                    // of the instance.
                    if (portInputErrCache == null) portInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41296));
                    return portInputErrCache;
                }
            }

            public string DNSInputErr
            {
                get
                {
                    // The cache field name dnsInputErrCache does not share the property's
                    // capitalisation. The getter still reads and writes only this one field, with
                    // key id 41324.
                    if (dnsInputErrCache == null) dnsInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41324));
                    return dnsInputErrCache;
                }
            }

            public string GateWayInputErr
            {
                get
                {
                    // Key id 41350, cached in gateWayInputErrCache.
                    if (gateWayInputErrCache == null) gateWayInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41350));
                    return gateWayInputErrCache;
                }
            }

            public string MaskInputErr
            {
                get
                {
                    // Key id 41384. The same single-read behaviour applies: null from the reader
                    // means no caching.
                    if (maskInputErrCache == null) maskInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41384));
                    return maskInputErrCache;
                }
            }

            public string Server2IPInputErr
            {
                get
                {
                    // Server2IPInputErr and Server1IPInputErr below use keys 41412 and 41450 and
                    // keep separate caches.
                    if (server2IPInputErrCache == null) server2IPInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41412));
                    return server2IPInputErrCache;
                }
            }

            public string Server1IPInputErr
            {
                get
                {
                    if (server1IPInputErrCache == null) server1IPInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41450));
                    return server1IPInputErrCache;
                }
            }

            public string IPInputErr
            {
                get
                {
                    // Key id 41488. The field is named ipInputErrCache while the property is
                    // IPInputErr. Both refer to the same lazily filled string.
                    if (ipInputErrCache == null) ipInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41488));
                    return ipInputErrCache;
                }
            }

            public string ReadDevInfoSuccess
            {
                get
                {
                    // Key id 41512. Once cached, the string persists on this instance regardless
                    // of later changes to what iniReader would return.
                    if (readDevInfoSuccessCache == null) readDevInfoSuccessCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41512));
                    return readDevInfoSuccessCache;
                }
            }

            public string UseThisAddrRead
            {
                get
                {
                    // Key id 41552, read under section 40306 on the first access of this instance.
                    if (useThisAddrReadCache == null) useThisAddrReadCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41552));
                    return useThisAddrReadCache;
                }
            }

            public string CantReadInfoFromDefaultAddr
            {
                get
                {
                    // Key id 41586. A long-lived instance keeps the string it first read, so a
                    // language switch reaches this getter only through a new or reset instance.
                    if (cantReadInfoFromDefaultAddrCache == null) cantReadInfoFromDefaultAddrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41586));
                    return cantReadInfoFromDefaultAddrCache;
                }
            }

            public string FromAddr
            {
                get
                {
                    // Key id 41644, stored in fromAddrCache on first access.
                    if (fromAddrCache == null) fromAddrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41644));
                    return fromAddrCache;
                }
            }

            public string StationNum
            {
                get
                {
                    // Key id 41664. Like every getter here, it never writes any field other than
                    // its own cache.
                    if (stationNumCache == null) stationNumCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41664));
                    return stationNumCache;
                }
            }

            public string OtherProtocal
            {
                get
                {
                    // OtherProtocal (key 41688) and ModbusProtocal (key 41718) load separately,
                    // each on its own first read.
                    if (otherProtocalCache == null) otherProtocalCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41688));
                    return otherProtocalCache;
                }
            }

            public string ModbusProtocal
            {
                get
                {
                    if (modbusProtocalCache == null) modbusProtocalCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41718));
                    return modbusProtocalCache;
                }
            }

            public string Even
            {
                get
                {
                    // Even, Odd, None and Bit use key ids in the 34996–35310 range, well below the
                    // 40700–41700 range of the entries above. They still pass section id 40306, so
                    // their text is taken from this struct's section.
                    if (evenCache == null) evenCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(35288));
                    return evenCache;
                }
            }

            public string Odd
            {
                get
                {
                    // Key id 35300 with the same section as Even, cached in oddCache.
                    if (oddCache == null) oddCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(35300));
                    return oddCache;
                }
            }

            public string None
            {
                get
                {
                    // Key id 35310, cached in noneCache. The property name None is an ordinary
                    // member name here and has no special meaning to the lookup.
                    if (noneCache == null) noneCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(35310));
                    return noneCache;
                }
            }

            public string Bit
            {
                get
                {
                    // Key id 34996, the lowest key id in this struct, read the same way as the
                    // rest.
                    if (bitCache == null) bitCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(34996));
                    return bitCache;
                }
            }

        }
        /// <summary>
        /// This struct is not partial, so every cache field it has is declared in this block, each
        /// right above its getter. All six getters pass section id 18658.
        /// </summary>
        public struct LangEditOperandValFormStruct
        {
            /// <summary>
            /// Null means "not loaded yet". A default or newly created LangEditOperandValFormStruct
            /// starts with all six caches null.
            /// </summary>
            private string checkInputRangeCache;
            public string CheckInputRange
            {
                get
                {
                    // Key id 41750. The result is stored only in checkInputRangeCache, and To
                    // below keeps a separate cache.
                    if (checkInputRangeCache == null) checkInputRangeCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41750));
                    return checkInputRangeCache;
                }
            }

            private string toCache;
            /// <summary>
            /// Loaded independently of CheckInputRange, so a caller that combines both strings
            /// triggers two separate lookups on a fresh instance.
            /// </summary>
            public string To
            {
                get
                {
                    if (toCache == null) toCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41784));
                    return toCache;
                }
            }

            private string editDWordRegCache;
            public string EditDWordReg
            {
                get
                {
                    // Key id 41792. The four EditXxx getters below use keys 41792, 41820, 41848
                    // and 41886 and fill their own fields on first access.
                    if (editDWordRegCache == null) editDWordRegCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41792));
                    return editDWordRegCache;
                }
            }

            private string editSWordRegCache;
            public string EditSWordReg
            {
                get
                {
                    if (editSWordRegCache == null) editSWordRegCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41820));
                    return editSWordRegCache;
                }
            }

            private string editDWordRegOfBitCache;
            public string EditDWordRegOfBit
            {
                get
                {
                    // Key id 41848, cached in editDWordRegOfBitCache and never shared with
                    // EditDWordReg above.
                    if (editDWordRegOfBitCache == null) editDWordRegOfBitCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41848));
                    return editDWordRegOfBitCache;
                }
            }

            private string editSWordRegOfBitCache;
            public string EditSWordRegOfBit
            {
                get
                {
                    // Key id 41886, the last entry of this struct, read with the same section
                    // 18658.
                    if (editSWordRegOfBitCache == null) editSWordRegOfBitCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41886));
                    return editSWordRegOfBitCache;
                }
            }

        }
        /// <summary>
        /// Two lazily read strings under section id 22274. Both caches start null on a default
        /// instance and fill on their first access.
        /// </summary>
        public struct LangForceStopPLCFormStruct
        {
            private string infoCache;
            public string Info
            {
                get
                {
                    // Info passes key id 10796, far below the other key ids in this struct, but
                    // the call shape and caching are the same.
                    if (infoCache == null) infoCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(22274), Resources2.ActivationGuard.GetProtectedString(10796));
                    return infoCache;
                }
            }

            private string successStopCache;
            public string SuccessStop
            {
                get
                {
                    // Key id 41924. SuccessStop is loaded independently of Info.
                    if (successStopCache == null) successStopCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(22274), Resources2.ActivationGuard.GetProtectedString(41924));
                    return successStopCache;
                }
            }

        }
        public partial struct LangMainFormStruct
        {
            /// <summary>
            /// In LangMainFormStruct every getter passes section id 41950. Each cache field is
            /// declared directly above the property that fills it.
            /// </summary>
            private string cantWhenOfflineCache;
            public string CantWhenOffline
            {
                get
                {
                    // Key id 41970. Like the other structs, the cached text is kept per instance,
                    // so copies of this struct each load their own copy on first access.
                    if (cantWhenOfflineCache == null) cantWhenOfflineCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(41970));
                    return cantWhenOfflineCache;
                }
            }

            private string offlineNowCache;
            public string OfflineNow
            {
                get
                {
                    // Key id 42004, stored in offlineNowCache.
                    if (offlineNowCache == null) offlineNowCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42004));
                    return offlineNowCache;
                }
            }

            private string stopCache;
            public string Stop
            {
                get
                {
                    // Stop (key 42028) and Run (key 42040) read separate entries and keep separate
                    // caches.
                    if (stopCache == null) stopCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42028));
                    return stopCache;
                }
            }

            private string runCache;
            public string Run
            {
                get
                {
                    if (runCache == null) runCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42040));
                    return runCache;
                }
            }

            private string offlineCache;
            public string Offline
            {
                get
                {
                    // Offline uses key id 39364, outside the 41970–42050 run used by its
                    // neighbours, with the same section id 41950.
                    if (offlineCache == null) offlineCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(39364));
                    return offlineCache;
                }
            }

            private string scanCycCache;
            public string ScanCyc
            {
                get
                {
                    // Key id 42050, cached in scanCycCache after the first non-null read.
                    if (scanCycCache == null) scanCycCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42050));
                    return scanCycCache;
                }
            }


            /// <summary>
            /// These private string fields of LangMainFormStruct receive no assignment in the code
            /// here. As reference-type struct fields they hold null on a default instance.
            /// </summary>
            private string mainFormText1;
            private string commModeCache;
            private string mainFormText3;
            private string mainFormText4;
            private string mainFormText5;
            private string mainFormText6;
            private string mainFormText7;
            private string holdMemConfigCache;
            private string mainFormText9;
            private string bdConfigCache;
            private string mainFormText11;
            private string comPortConfigCache;
            private string cleanHoldMemCache;
            private string closePswCache;
            private string mainFormText15;
            private string forbidAllOutputCache;
            private string mainFormText17;
            private string mainFormText18;
            private string mainFormText19;


            /// <summary>
            /// Same as the block above: string fields with a default of null and no getter here
            /// that assigns them.
            /// </summary>
            private string downloadCodeDataCache;
            private string mainFormText21;
            private string mainFormText22;
            private string downloadCodeCache;
            private string mainFormText24;
            private string mainFormText25;
            private string mainFormText26;
            private string mainFormText27;
            private string mainFormText28;
            private string freeMonitorCache;
            private string mainFormText30;
            private string hintCache;
            private string mainFormText32;
            private string mainFormText33;
            private string colCache;
            private string mainFormText35;
            private string convCompleteCache;
            private string mainFormText37;
            private string insCache;
            private string mainFormText39;
            private string loginPromptCache;
            private string checkFailedCache;
            private string isNewestVerCache;
            private string mainFormText43;
            private string mainFormText44;
            private string mainFormText45;
            private string mainFormText46;
            private string initializationPlcCache;
            private string initializationPlcSuccCache;
            private string initializationPlcFailCache;
            private string mainFormText50;
            private string mainFormText51;
            private string mainFormText52;

        }

    }
}
