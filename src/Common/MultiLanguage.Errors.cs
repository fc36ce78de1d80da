/*
 * Supplies the program's user-facing error messages as static string properties. Each property
 * looks up its text through iniReader.ReadLangStrValue, using the section "错误" and a fixed key,
 * and keeps the result in a static field after the first successful lookup. Every getter follows
 * the same check-then-load step: a null field triggers one read, and a non-null field is returned
 * unchanged. No setup call is made here, because the first access to a property does the loading,
 * so iniReader has to be usable by then. Each property has its own cache field, even where two
 * properties pass the same key.
 */
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        /// <summary>
        /// These are the cache fields for ErrGramCheck and ErrFileFormatOld. Null means the message
        /// has not been loaded yet, so each field stays null until its property is first read.
        /// </summary>
        private static string cachedGramCheckError, cachedFileFormatOldError;
        /// <summary>
        /// This is the message for a failed register read. The key is passed as a literal, so
        /// renaming the entry in the language data means changing this string too.
        /// </summary>
        public static string ErrModBus_ReadReg
        {
            get
            {
                // On first access the field is null, so the value under "错误"/"读寄存器失败" is read and
                // stored, and later accesses skip the read. A null result from the reader leaves
                // the field null, so the lookup runs again on every access until it returns a
                // non-null string.
                if (cachedModBusReadRegError == null) cachedModBusReadRegError = iniReader.ReadLangStrValue("错误", "读寄存器失败");
                return cachedModBusReadRegError;
            }
        }

        public static string ErrModBus_WriteReg
        {
            get
            {
                // This uses the same check-then-load step as ErrModBus_ReadReg but with its own
                // field, so loading this message never loads or replaces another one.
                if (cachedModBusWriteRegError == null) cachedModBusWriteRegError = iniReader.ReadLangStrValue("错误", "写寄存器失败");
                return cachedModBusWriteRegError;
            }
        }

        public static string ErrModBus_ReadFile
        {
            get
            {
                if (cachedModBusReadFileError == null) cachedModBusReadFileError = iniReader.ReadLangStrValue("错误", "读文件错误");
                return cachedModBusReadFileError;
            }
        }

        /// <summary>
        /// Callers reach this message through the name ErrModBus_WirteFile. The field behind it is
        /// cachedModBusWriteFileError, so a text search by one spelling finds only one side.
        /// </summary>
        public static string ErrModBus_WirteFile
        {
            get
            {
                if (cachedModBusWriteFileError == null) cachedModBusWriteFileError = iniReader.ReadLangStrValue("错误", "写文件错误");
                return cachedModBusWriteFileError;
            }
        }

        public static string ErrModBus_Undefined
        {
            get
            {
                // The key "未定义的错误" is read once. The stored string is whatever the reader returned
                // on the first non-null lookup.
                if (cachedModBusUndefinedError == null) cachedModBusUndefinedError = iniReader.ReadLangStrValue("错误", "未定义的错误");
                return cachedModBusUndefinedError;
            }
        }

        public static string ErrModBus_FileNum
        {
            get
            {
                if (cachedModBusFileNumError == null) cachedModBusFileNumError = iniReader.ReadLangStrValue("错误", "文件号错误");
                return cachedModBusFileNumError;
            }
        }

        public static string ErrModBus_RecordNum
        {
            get
            {
                if (cachedModBusRecordNumError == null) cachedModBusRecordNumError = iniReader.ReadLangStrValue("错误", "记录号错误");
                return cachedModBusRecordNumError;
            }
        }

        public static string ErrRegInit
        {
            get
            {
                // The register initialisation message is loaded lazily like the others. A caller
                // that reads it before iniReader is ready gets whatever the reader yields at that
                // moment.
                if (cachedRegInitError == null) cachedRegInitError = iniReader.ReadLangStrValue("错误", "寄存器初始化错误");
                return cachedRegInitError;
            }
        }

        public static string ErrPLCRun
        {
            get
            {
                // ErrPLCRun and ErrPLCStop read two distinct keys and cache them separately. Both
                // live in the error section, so they are fetched exactly like the failure
                // messages.
                if (cachedPlcRunError == null) cachedPlcRunError = iniReader.ReadLangStrValue("错误", "PLC运行");
                return cachedPlcRunError;
            }
        }

        public static string ErrPLCStop
        {
            get
            {
                if (cachedPlcStopError == null) cachedPlcStopError = iniReader.ReadLangStrValue("错误", "PLC停止");
                return cachedPlcStopError;
            }
        }

        public static string ErrModel_Serial
        {
            get
            {
                if (cachedModelSerialError == null) cachedModelSerialError = iniReader.ReadLangStrValue("错误", "机型错误");
                return cachedModelSerialError;
            }
        }

        public static string ErrFWSysVersion
        {
            get
            {
                // The four version messages differ only in key and cache field. The firmware keys
                // and the host-software keys are separate entries, so each pair can be translated
                // independently.
                if (cachedFirmwareSysVersionError == null) cachedFirmwareSysVersionError = iniReader.ReadLangStrValue("错误", "固件系统版本错误");
                return cachedFirmwareSysVersionError;
            }
        }

        public static string ErrSoftSysVersion
        {
            get
            {
                if (cachedSoftwareSysVersionError == null) cachedSoftwareSysVersionError = iniReader.ReadLangStrValue("错误", "上位软件系统版本错误");
                return cachedSoftwareSysVersionError;
            }
        }

        public static string ErrFWSerialVersion
        {
            get
            {
                if (cachedFirmwareSerialVersionError == null) cachedFirmwareSerialVersionError = iniReader.ReadLangStrValue("错误", "固件系列版本错误");
                return cachedFirmwareSerialVersionError;
            }
        }

        public static string ErrSoftSerialVersion
        {
            get
            {
                if (cachedSoftwareSerialVersionError == null) cachedSoftwareSerialVersionError = iniReader.ReadLangStrValue("错误", "上位软件系列版本错误");
                return cachedSoftwareSerialVersionError;
            }
        }

        public static string ErrWriteFlashValidate
        {
            get
            {
                // The key is a full sentence with a full-width comma. It must match the language
                // entry character for character, or the reader's result for a missing key is what
                // gets cached.
                if (cachedWriteFlashValidateError == null) cachedWriteFlashValidateError = iniReader.ReadLangStrValue("错误", "写入Flash失败，请检查机型是否匹配");
                return cachedWriteFlashValidateError;
            }
        }

        public static string ErrAllLadNodesCheck
        {
            get
            {
                if (cachedAllLadNodesCheckError == null) cachedAllLadNodesCheckError = iniReader.ReadLangStrValue("错误", "LAD节点检查错误");
                return cachedAllLadNodesCheckError;
            }
        }

        public static string ErrAllInstListCheck
        {
            get
            {
                if (cachedAllInstListCheckError == null) cachedAllInstListCheckError = iniReader.ReadLangStrValue("错误", "指令列表检查错误");
                return cachedAllInstListCheckError;
            }
        }

        public static string ErrLadToInternal
        {
            get
            {
                if (cachedLadToInternalError == null) cachedLadToInternalError = iniReader.ReadLangStrValue("错误", "内部代码错误");
                return cachedLadToInternalError;
            }
        }

        public static string ErrLockPsw
        {
            get
            {
                // The name mentions a lock password, but the key read here is the
                // internal-code-error entry that asks the user to contact the supplier. Go by the
                // key when deciding which text this shows.
                if (cachedLockPswError == null) cachedLockPswError = iniReader.ReadLangStrValue("错误", "内部代码错误，请联系供应商");
                return cachedLockPswError;
            }
        }

        public static string ErrUnLockPsw
        {
            get
            {
                // The unlock message reads the key "密码错误", which is a different entry from the one
                // behind ErrLockPsw.
                if (cachedUnLockPswError == null) cachedUnLockPswError = iniReader.ReadLangStrValue("错误", "密码错误");
                return cachedUnLockPswError;
            }
        }

        public static string ErrGramCheck
        {
            get
            {
                // This is backed by the cachedGramCheckError field declared at the top of this
                // part of the class, and it loads "程序校验失败" on first use.
                if (cachedGramCheckError == null) cachedGramCheckError = iniReader.ReadLangStrValue("错误", "程序校验失败");
                return cachedGramCheckError;
            }
        }

        public static string ErrInternalCodeNull
        {
            get
            {
                // This is one of the few keys in this file that names a specific cause, an empty
                // internal code, rather than only the failed step.
                if (cachedInternalCodeNullError == null) cachedInternalCodeNullError = iniReader.ReadLangStrValue("错误", "内部代码生成错误，内部代码为空");
                return cachedInternalCodeNullError;
            }
        }

        public static string ErrSaveInternalCode
        {
            get
            {
                if (cachedSaveInternalCodeError == null) cachedSaveInternalCodeError = iniReader.ReadLangStrValue("错误", "保存内部代码，写文件失败");
                return cachedSaveInternalCodeError;
            }
        }

        public static string ErrTGCountMax
        {
            get
            {
                // The figure 50 appears only inside the lookup key, and this getter checks no
                // count. Changing a data-item limit does not change this text unless the key and
                // language entry change with it.
                if (cachedTGCountMaxError == null) cachedTGCountMaxError = iniReader.ReadLangStrValue("错误", "高级示波器数据项数量超出最大值50个");
                return cachedTGCountMaxError;
            }
        }

        public static string ErrInternalToFlowCode
        {
            get
            {
                // The flowchart conversion message is loaded and cached independently of the
                // internal-code messages above it.
                if (cachedInternalToFlowCodeError == null) cachedInternalToFlowCodeError = iniReader.ReadLangStrValue("错误", "流程图转换失败");
                return cachedInternalToFlowCodeError;
            }
        }

        public static string ErrCreateProjectHead
        {
            get
            {
                if (cachedCreateProjectHeadError == null) cachedCreateProjectHeadError = iniReader.ReadLangStrValue("错误", "创建工程头部代码失败");
                return cachedCreateProjectHeadError;
            }
        }

        public static string ErrCreateExeCode
        {
            get
            {
                // ErrCreateExeCode and ErrUserSpace pass the identical key, so both return the
                // same text. Each still performs its own first read and keeps its own copy.
                if (cachedCreateExeCodeError == null) cachedCreateExeCodeError = iniReader.ReadLangStrValue("错误", "工程编译失败，请打开内部代码查看原因");
                return cachedCreateExeCodeError;
            }
        }

        public static string ErrUserSpace
        {
            get
            {
                if (cachedUserSpaceError == null) cachedUserSpaceError = iniReader.ReadLangStrValue("错误", "工程编译失败，请打开内部代码查看原因");
                return cachedUserSpaceError;
            }
        }

        public static string ErrCancel
        {
            get
            {
                // The cancellation text comes from the same error section. A caller can therefore
                // handle it the same way as the failure messages.
                if (cachedCancelError == null) cachedCancelError = iniReader.ReadLangStrValue("错误", "用户取消");
                return cachedCancelError;
            }
        }

        public static string ErrRegMoni
        {
            get
            {
                // The register-monitor read/write failure message has its own key, separate from
                // the plain ErrModBus_ReadReg and ErrModBus_WriteReg messages.
                if (cachedRegMoniError == null) cachedRegMoniError = iniReader.ReadLangStrValue("错误", "寄存器监视读写失败");
                return cachedRegMoniError;
            }
        }

        public static string ErrSavePLCInfo
        {
            get
            {
                // The Save* properties from here on each map one save step to its own key. Adding
                // a new saved item means adding a field, a property and a matching language entry.
                if (cachedSavePlcInfoError == null) cachedSavePlcInfoError = iniReader.ReadLangStrValue("错误", "保存PLC信息失败");
                return cachedSavePlcInfoError;
            }
        }

        public static string ErrSaveLadNodes
        {
            get
            {
                if (cachedSaveLadNodesError == null) cachedSaveLadNodesError = iniReader.ReadLangStrValue("错误", "保存LAD节点失败");
                return cachedSaveLadNodesError;
            }
        }

        public static string ErrSaveConfigData
        {
            get
            {
                if (cachedSaveConfigDataError == null) cachedSaveConfigDataError = iniReader.ReadLangStrValue("错误", "保存配置信息失败");
                return cachedSaveConfigDataError;
            }
        }

        public static string ErrSaveRegComment
        {
            get
            {
                if (cachedSaveRegCommentError == null) cachedSaveRegCommentError = iniReader.ReadLangStrValue("错误", "保存寄存器注释失败");
                return cachedSaveRegCommentError;
            }
        }

        public static string ErrSaveFreeMoniList
        {
            get
            {
                if (cachedSaveFreeMoniListError == null) cachedSaveFreeMoniListError = iniReader.ReadLangStrValue("错误", "保存监视列表失败");
                return cachedSaveFreeMoniListError;
            }
        }

        public static string ErrSaveLadDataExtend
        {
            get
            {
                if (cachedSaveLadDataExtendError == null) cachedSaveLadDataExtendError = iniReader.ReadLangStrValue("错误", "保存用户自定义LAD数据区失败");
                return cachedSaveLadDataExtendError;
            }
        }

        public static string ErrSaveOnlyDownload
        {
            get
            {
                // Despite the Save prefix, the key read here says the user program cannot be
                // uploaded.
                if (cachedSaveOnlyDownloadError == null) cachedSaveOnlyDownloadError = iniReader.ReadLangStrValue("错误", "用户程序不能上传");
                return cachedSaveOnlyDownloadError;
            }
        }

        public static string ErrOpenPLCInfo
        {
            get
            {
                // The Open* properties mirror the Save* ones above with separate keys. A save
                // message and its open counterpart never share a cached string.
                if (cachedOpenPlcInfoError == null) cachedOpenPlcInfoError = iniReader.ReadLangStrValue("错误", "打开PLC信息失败");
                return cachedOpenPlcInfoError;
            }
        }

        public static string ErrOpenLadNodes
        {
            get
            {
                if (cachedOpenLadNodesError == null) cachedOpenLadNodesError = iniReader.ReadLangStrValue("错误", "打开LAD节点失败");
                return cachedOpenLadNodesError;
            }
        }

        public static string ErrOpenConfigData
        {
            get
            {
                if (cachedOpenConfigDataError == null) cachedOpenConfigDataError = iniReader.ReadLangStrValue("错误", "打开配置信息失败");
                return cachedOpenConfigDataError;
            }
        }

        public static string ErrOpenRegComment
        {
            get
            {
                if (cachedOpenRegCommentError == null) cachedOpenRegCommentError = iniReader.ReadLangStrValue("错误", "打开寄存器注释失败");
                return cachedOpenRegCommentError;
            }
        }

        public static string ErrOpenFreeMoniList
        {
            get
            {
                if (cachedOpenFreeMoniListError == null) cachedOpenFreeMoniListError = iniReader.ReadLangStrValue("错误", "打开监视列表失败");
                return cachedOpenFreeMoniListError;
            }
        }

        public static string ErrOpenLadDataExtend
        {
            get
            {
                if (cachedOpenLadDataExtendError == null) cachedOpenLadDataExtendError = iniReader.ReadLangStrValue("错误", "打开用户自定义LAD数据区失败");
                return cachedOpenLadDataExtendError;
            }
        }

        public static string ErrFileFormatOld
        {
            get
            {
                // The key is a sentence containing full-width punctuation, and it must match the
                // language entry exactly. The field behind it is the second one declared at the
                // top of this part of the class.
                if (cachedFileFormatOldError == null) cachedFileFormatOldError = iniReader.ReadLangStrValue("错误", "文件格式为旧格式，不能打开，请先转换格式");
                return cachedFileFormatOldError;
            }
        }

        public static string ErrFileFormatNew
        {
            get
            {
                // The old-format and new-format messages are two separate keys. Callers pick one
                // by the format they detected, since nothing here chooses between them.
                if (cachedFileFormatNewError == null) cachedFileFormatNewError = iniReader.ReadLangStrValue("错误", "文件格式为新格式，不能打开");
                return cachedFileFormatNewError;
            }
        }

        public static string ErrCfgFileFormatOld
        {
            get
            {
                // These are the project-configuration-file counterparts of ErrFileFormatOld and
                // ErrFileFormatNew, read under their own keys.
                if (cachedCfgFileFormatOldError == null) cachedCfgFileFormatOldError = iniReader.ReadLangStrValue("错误", "工程配置文件为旧格式，不能打开，请先转换格式");
                return cachedCfgFileFormatOldError;
            }
        }

        public static string ErrCfgFileFormatNew
        {
            get
            {
                if (cachedCfgFileFormatNewError == null) cachedCfgFileFormatNewError = iniReader.ReadLangStrValue("错误", "工程配置文件为新格式，不能打开");
                return cachedCfgFileFormatNewError;
            }
        }

        public static string ErrSavePrjInfo
        {
            get
            {
                // Project-info save and open failures read different keys, so each direction is
                // loaded only when it is first used.
                if (cachedSavePrjInfoError == null) cachedSavePrjInfoError = iniReader.ReadLangStrValue("错误", "保存工程信息失败");
                return cachedSavePrjInfoError;
            }
        }

        public static string ErrSaveBackup
        {
            get
            {
                // Although the name says only "backup", the key refers to a conveyor backup, and
                // that is the text users see.
                if (cachedSaveBackupError == null) cachedSaveBackupError = iniReader.ReadLangStrValue("错误", "保存传送带备份失败");
                return cachedSaveBackupError;
            }
        }

        public static string ErrOpenPrjInfo
        {
            get
            {
                if (cachedOpenPrjInfoError == null) cachedOpenPrjInfoError = iniReader.ReadLangStrValue("错误", "打开工程信息失败");
                return cachedOpenPrjInfoError;
            }
        }

        public static string ErrOpenXCPConfigFile
        {
            get
            {
                // The key names the data-script generation tool's configuration. It is loaded
                // lazily like every other property in this file.
                if (cachedOpenXcpConfigFileError == null) cachedOpenXcpConfigFileError = iniReader.ReadLangStrValue("错误", "打开数据脚本生成工具配置信息失败");
                return cachedOpenXcpConfigFileError;
            }
        }
    }
}
