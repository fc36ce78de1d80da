/*
 * Dialog that renames a cloud PLC. The new name is sent to the remote service first, and it is
 * copied into the local entry only after that call succeeds.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 修改云端PLC的别名
    /// </summary>
    public partial class ModifyNickName : Form
    {
        private static ModifyNickName _Instance = null;
        private static MultiLanguage.LangPrjTreeFormStruct lang;
        private static MultiLanguage.LangRemoteLoginStruct loginLang;
        private sninfo snInfo;

        /// <summary>
        /// One form is reused until it is disposed; each call rebinds it to the given entry and
        /// prefills the entry's current nickname.
        /// </summary>
        public static ModifyNickName GetInstance(sninfo info)
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new ModifyNickName();
            _Instance.snInfo = info;
            _Instance.textBoxName.Text = info.nickname;
            return _Instance;
        }

        public ModifyNickName()
        {
            InitializeComponent();
            this.Text = lang.ModifyName;
            this.btnOK.Text = lang.ModifyName;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            string nickName = textBoxName.Text.Trim();
            // Passes the serial, the old name and the trimmed new name; an empty name is sent as
            // it is. On failure a message is shown, and the dialog stays open with the entry
            // unchanged.
            if (!RemoteLogin.GetInstance(false).ModifyNickName(snInfo.sn, snInfo.nickname, nickName))
            {
                MessageBox.Show(loginLang.ModifyAliasFail);
                return;
            }
            snInfo.nickname = nickName;
            PrjTreeForm.UpdateNickName(snInfo.sn, EventArgs.Empty);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
