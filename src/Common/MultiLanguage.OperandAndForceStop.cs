namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangEditIPDeviceFormStruct
        {
            public string ExistStation
            {
                get
                {
                    if (existStationCache == null) existStationCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40756));
                    return existStationCache;
                }
            }

            public string InputModeShieldTblErr
            {
                get
                {
                    if (inputModeShieldTblErrCache == null) inputModeShieldTblErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40784));
                    return inputModeShieldTblErrCache;
                }
            }

            public string MainShieldTblInputErr
            {
                get
                {
                    if (ipDevSpareText03 == null) ipDevSpareText03 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40830));
                    return ipDevSpareText03;
                }
            }

            public string Station_IPTblInputErr
            {
                get
                {
                    if (ipDevSpareText04 == null) ipDevSpareText04 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40876));
                    return ipDevSpareText04;
                }
            }

            public string SendDelayTimeErr
            {
                get
                {
                    if (ipDevSpareText05 == null) ipDevSpareText05 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40922));
                    return ipDevSpareText05;
                }
            }

            public string MainModeProtocalSelErr
            {
                get
                {
                    if (ipDevSpareText06 == null) ipDevSpareText06 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(40958));
                    return ipDevSpareText06;
                }
            }

            public string ComportProtocalSelErr
            {
                get
                {
                    if (comportProtocalSelErrCache == null) comportProtocalSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41006));
                    return comportProtocalSelErrCache;
                }
            }

            public string CheckSelErr
            {
                get
                {
                    if (checkSelErrCache == null) checkSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41052));
                    return checkSelErrCache;
                }
            }

            public string StopBitSelErr
            {
                get
                {
                    if (ipDevSpareText09 == null) ipDevSpareText09 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41078));
                    return ipDevSpareText09;
                }
            }

            public string DataBitSelErr
            {
                get
                {
                    if (dataBitSelErrCache == null) dataBitSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41108));
                    return dataBitSelErrCache;
                }
            }

            public string BaudrateSelErr
            {
                get
                {
                    if (baudrateSelErrCache == null) baudrateSelErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41138));
                    return baudrateSelErrCache;
                }
            }

            public string PswLen
            {
                get
                {
                    if (ipDevSpareText12 == null) ipDevSpareText12 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41170));
                    return ipDevSpareText12;
                }
            }

            public string UserNameLen
            {
                get
                {
                    if (ipDevSpareText13 == null) ipDevSpareText13 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41186));
                    return ipDevSpareText13;
                }
            }

            public string Server2PortInputErr
            {
                get
                {
                    if (ipDevSpareText14 == null) ipDevSpareText14 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41212));
                    return ipDevSpareText14;
                }
            }

            public string Server1PortInputErr
            {
                get
                {
                    if (ipDevSpareText15 == null) ipDevSpareText15 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41254));
                    return ipDevSpareText15;
                }
            }

            public string PortInputErr
            {
                get
                {
                    if (ipDevSpareText16 == null) ipDevSpareText16 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41296));
                    return ipDevSpareText16;
                }
            }

            public string DNSInputErr
            {
                get
                {
                    if (dnsInputErrCache == null) dnsInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41324));
                    return dnsInputErrCache;
                }
            }

            public string GateWayInputErr
            {
                get
                {
                    if (gateWayInputErrCache == null) gateWayInputErrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41350));
                    return gateWayInputErrCache;
                }
            }

            public string MaskInputErr
            {
                get
                {
                    if (ipDevSpareText19 == null) ipDevSpareText19 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41384));
                    return ipDevSpareText19;
                }
            }

            public string Server2IPInputErr
            {
                get
                {
                    if (ipDevSpareText20 == null) ipDevSpareText20 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41412));
                    return ipDevSpareText20;
                }
            }

            public string Server1IPInputErr
            {
                get
                {
                    if (ipDevSpareText21 == null) ipDevSpareText21 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41450));
                    return ipDevSpareText21;
                }
            }

            public string IPInputErr
            {
                get
                {
                    if (ipDevSpareText22 == null) ipDevSpareText22 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41488));
                    return ipDevSpareText22;
                }
            }

            public string ReadDevInfoSuccess
            {
                get
                {
                    if (ipDevSpareText23 == null) ipDevSpareText23 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41512));
                    return ipDevSpareText23;
                }
            }

            public string UseThisAddrRead
            {
                get
                {
                    if (ipDevSpareText24 == null) ipDevSpareText24 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41552));
                    return ipDevSpareText24;
                }
            }

            public string CantReadInfoFromDefaultAddr
            {
                get
                {
                    if (cantReadInfoFromDefaultAddrCache == null) cantReadInfoFromDefaultAddrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41586));
                    return cantReadInfoFromDefaultAddrCache;
                }
            }

            public string FromAddr
            {
                get
                {
                    if (fromAddrCache == null) fromAddrCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41644));
                    return fromAddrCache;
                }
            }

            public string StationNum
            {
                get
                {
                    if (ipDevSpareText27 == null) ipDevSpareText27 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41664));
                    return ipDevSpareText27;
                }
            }

            public string OtherProtocal
            {
                get
                {
                    if (ipDevSpareText28 == null) ipDevSpareText28 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41688));
                    return ipDevSpareText28;
                }
            }

            public string ModbusProtocal
            {
                get
                {
                    if (ipDevSpareText29 == null) ipDevSpareText29 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(41718));
                    return ipDevSpareText29;
                }
            }

            public string Even
            {
                get
                {
                    if (evenCache == null) evenCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(35288));
                    return evenCache;
                }
            }

            public string Odd
            {
                get
                {
                    if (ipDevSpareText31 == null) ipDevSpareText31 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(35300));
                    return ipDevSpareText31;
                }
            }

            public string None
            {
                get
                {
                    if (ipDevSpareText32 == null) ipDevSpareText32 = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(35310));
                    return ipDevSpareText32;
                }
            }

            public string Bit
            {
                get
                {
                    if (bitCache == null) bitCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(40306), Resources2.ActivationGuard.GetProtectedString(34996));
                    return bitCache;
                }
            }

        }
        public struct LangEditOperandValFormStruct
        {
            private string checkInputRangeCache;
            public string CheckInputRange
            {
                get
                {
                    if (checkInputRangeCache == null) checkInputRangeCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41750));
                    return checkInputRangeCache;
                }
            }

            private string toCache;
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
                    if (editDWordRegOfBitCache == null) editDWordRegOfBitCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41848));
                    return editDWordRegOfBitCache;
                }
            }

            private string editSWordRegOfBitCache;
            public string EditSWordRegOfBit
            {
                get
                {
                    if (editSWordRegOfBitCache == null) editSWordRegOfBitCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(18658), Resources2.ActivationGuard.GetProtectedString(41886));
                    return editSWordRegOfBitCache;
                }
            }

        }
        public struct LangForceStopPLCFormStruct
        {
            private string infoCache;
            public string Info
            {
                get
                {
                    if (infoCache == null) infoCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(22274), Resources2.ActivationGuard.GetProtectedString(10796));
                    return infoCache;
                }
            }

            private string successStopCache;
            public string SuccessStop
            {
                get
                {
                    if (successStopCache == null) successStopCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(22274), Resources2.ActivationGuard.GetProtectedString(41924));
                    return successStopCache;
                }
            }

        }
        public partial struct LangMainFormStruct
        {
            private string cantWhenOfflineCache;
            public string CantWhenOffline
            {
                get
                {
                    if (cantWhenOfflineCache == null) cantWhenOfflineCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(41970));
                    return cantWhenOfflineCache;
                }
            }

            private string offlineNowCache;
            public string OfflineNow
            {
                get
                {
                    if (offlineNowCache == null) offlineNowCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42004));
                    return offlineNowCache;
                }
            }

            private string stopCache;
            public string Stop
            {
                get
                {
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
                    if (offlineCache == null) offlineCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(39364));
                    return offlineCache;
                }
            }

            private string scanCycCache;
            public string ScanCyc
            {
                get
                {
                    if (scanCycCache == null) scanCycCache = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(41950), Resources2.ActivationGuard.GetProtectedString(42050));
                    return scanCycCache;
                }
            }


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
