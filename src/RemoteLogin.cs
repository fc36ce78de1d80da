/*
 * Runs the remote account login window and the HTTP calls made on behalf of the logged-in account.
 * A login posts the trimmed credentials, reads a JSON envelope whose code 1 means success, and
 * keeps the returned token in the static Token. It then fetches the device list with that token
 * and builds the static user with one sninfo per device. After that it sets MainForm.LoginStatus,
 * loads remote files and the project tree, and connects MqttClientHub with the token. The static
 * POST helper carries every request, and each follow-up call needs Token and DeviceList from a
 * successful login.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Net;
using ELSAREL.LorsaTix.WinForms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using RemoteFileSync;
using App.Logging;
using Resources2;
using PlcFirmwareUpdate;


namespace ELSAREL.LorsaTix
{
    /// <summary>
    /// Single window shared through GetInstance; the static fields below keep session data that
    /// outlives any one instance of the form.
    /// </summary>
    public class RemoteLogin : Form
    {
        /// <summary>
        /// Clears the instance fields before building the controls; userpassword starts as an empty
        /// struct until Login_Load or BackgroundLogin reads the settings file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RemoteLogin()
        {
            this.LogIn = null;
            this.DeviceList = null;
            this.userpassword = default(RemoteLogin.UserStruct);
            this.components = null;

            this.InitializeComponent();
        }


        // 窗口实例


        #region 单例模式
        private static RemoteLogin m_Instance = null;


        /// <summary>
        /// Creates a new form when none exists or the last one was disposed, so closing the window
        /// and reopening it gives a fresh instance that still sees the same static session data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RemoteLogin GetInstance(bool New) //New 暂时没用 ，留着后用
        {
            if ((RemoteLogin.m_Instance == null || RemoteLogin.m_Instance.IsDisposed))
            {
                RemoteLogin.m_Instance = new RemoteLogin();
            }

            return RemoteLogin.m_Instance;
        }




        #endregion

        /// <summary>
        /// Envelope of the last login response; only a code of 1 leads on to reading the token from
        /// its data.
        /// </summary>
        public JsonObject LogIn;
        /// <summary>
        /// Static, so the token stays available to every instance and to the other request methods
        /// after the login form is closed.
        /// </summary>
        public static datatoken Token;
        /// <summary>
        /// Envelope of the last device list reply; its data must hold a JSON array for the login
        /// path to build the device entries.
        /// </summary>
        public JsonObject DeviceList;
        /// <summary>
        /// Filled only by InquireDataReportQuery; a failed query leaves the earlier value in place.
        /// </summary>
        public static JsonObject DataReportQuery;
        /// <summary>
        /// Set only after both login and device list succeed, and set back to null on logout.
        /// </summary>
        public static RemoteUser user;
        /// <summary>
        /// Settings record read from and written to the settings file, holding the name, the saved
        /// password and both checkbox states.
        /// </summary>
        public UserStruct userpassword;



        /// <summary>
        /// Supplies the localized texts for every message box and for the state label.
        /// </summary>
        private static LangRemoteLoginStruct s_defaltStruct;

        // 请求处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string POST(string url, Dictionary<string, string> param)
        {
            string text = url;
            HttpWebRequest httpWebRequest = WebRequest.Create(text) as HttpWebRequest;
            // A new cookie container per call, so no cookies carry over between requests.
            CookieContainer cookieContainer = new CookieContainer();
            httpWebRequest.CookieContainer = cookieContainer;
            httpWebRequest.AllowAutoRedirect = true;
            httpWebRequest.MaximumResponseHeadersLength = 1024;
            httpWebRequest.Method = ActivationGuard.GetProtectedString(47780);
            httpWebRequest.AllowAutoRedirect = true;
            httpWebRequest.MaximumResponseHeadersLength = 1024;
            httpWebRequest.ContentType = ActivationGuard.GetProtectedString(47792);
            StringBuilder stringBuilder = new StringBuilder();
            int num = 0;
            // Keys and values are escaped with Uri.EscapeDataString and a null value is sent as
            // empty; num tells the first pair apart, so the first pair uses a different format
            // string from the later ones.
            foreach (string text2 in param.Keys)
            {
                if (num > 0)
                {
                    stringBuilder.AppendFormat(ActivationGuard.GetProtectedString(47862), Uri.EscapeDataString(text2), Uri.EscapeDataString(param[text2] ?? ""));
                }
                else
                {
                    stringBuilder.AppendFormat(ActivationGuard.GetProtectedString(47882), Uri.EscapeDataString(text2), Uri.EscapeDataString(param[text2] ?? ""));
                }
                num++;
            }
            string text3 = stringBuilder.ToString();
            byte[] bytes = Encoding.UTF8.GetBytes(text3);
            Stream requestStream = null;
            try
            {
                // Failing to open the request stream, for example when the host cannot be reached,
                // ends the call with "" before any body is written.
                requestStream = httpWebRequest.GetRequestStream();
            }
            catch (WebException ex)
            {
                return "";
            }
            catch
            {
                return "";
            }
            requestStream.Write(bytes, 0, bytes.Length);
            requestStream.Close();
            HttpWebResponse httpWebResponse;
            try
            {
                // HttpWebRequest throws WebException for HTTP error statuses, so a server error
                // reply is also reported as "" and its body is never read.
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;

            }
            catch (WebException ex)
            {
                httpWebResponse = (HttpWebResponse)ex.Response;
                return "";
            }
            catch
            {
                return "";
            }
            // The reply body is decoded as UTF-8 whatever charset the server declares.
            StreamReader streamReader2 = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
            text3 = streamReader2.ReadToEnd();
            streamReader2.Close();
            return text3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadFile(string purl, string pPath)
        {
            string text = purl;
            string text2 = pPath;
            HttpWebRequest httpWebRequest = WebRequest.Create(text) as HttpWebRequest;
            HttpWebResponse httpWebResponse;
            // Only WebException is turned into false; errors from creating the file or reading the
            // stream still throw to the caller.
            try
            {
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
            }
            catch (System.Net.WebException)
            {
                httpWebResponse = null;
                return false;
            }
            Stream responseStream = httpWebResponse.GetResponseStream();
            Stream stream = new FileStream(text2, FileMode.Create);
            byte[] array = new byte[1024];
            int count = responseStream.Read(array, 0, array.Length);
            // A Read of 0 ends the loop, so an empty body gives an empty file and still returns
            // true.
            while (count > 0)
            {
                stream.Write(array, 0, count);
                count = responseStream.Read(array, 0, array.Length);
            }
            stream.Close();
            responseStream.Close();
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadFileBuf(string purl, ref byte[] Arr)
        {
            string text = purl;
            HttpWebRequest httpWebRequest = WebRequest.Create(text) as HttpWebRequest;
            HttpWebResponse httpWebResponse;
            try
            {
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
            }
            catch (System.Net.WebException)
            {
                httpWebResponse = null;
                return false;
            }
            Stream responseStream = httpWebResponse.GetResponseStream();
            // ContentLength is not used to size the buffer; the MemoryStream grows with each
            // chunk, so a reply without a length header is read in full as well.
            int length = (int)httpWebResponse.ContentLength;
            int index = 0;
            byte[] array = new byte[1024];
            MemoryStream memoryStream = new MemoryStream();
            int count = responseStream.Read(array, 0, array.Length);
            while (count > 0)
            {
                memoryStream.Write(array, 0, count);
                index += count;
                count = responseStream.Read(array, 0, array.Length);
            }
            // Arr is replaced only after the full body has been read; on a WebException it keeps
            // its old contents.
            Arr = memoryStream.ToArray();
            responseStream.Close();
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_SaveButton_Click(object sender, EventArgs e)
        {
            // The string from AppHelper.GetMqttUser() is the base address, and each endpoint path
            // is appended to it.
            string text = AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(9942);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            // Both fields are trimmed, so leading or trailing spaces in a typed password are never
            // sent or saved.
            string text2 = this.Login_UsrText.Text.Trim();
            string text3 = this.Login_PwdText.Text.Trim();
            dictionary.Add(ActivationGuard.GetProtectedString(10014), text2);
            dictionary.Add(ActivationGuard.GetProtectedString(10026), text3);
            string text4 = RemoteLogin.POST(text, dictionary);
            if (text4 == "")
            {
                MessageBox.Show(RemoteLogin.s_defaltStruct.LoginFail);
                return;
            }
            else
            {
                JsonSerializer jsonSerializer = new JsonSerializer();
                StringWriter stringWriter = new StringWriter();
                StringReader stringReader = new StringReader(text4);
                // The reply is read as a generic envelope first; its data is read again as the
                // concrete type below.
                this.LogIn = jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(JsonObject)) as JsonObject;
                if (this.LogIn.code == 1)
                {
                    // Runs as soon as the login code is 1, before the device list is fetched, so
                    // this call happens even when the later device step fails.
                    MainForm.GetInstance().ButtonChecked(1);


                    // data is turned back into JSON text and deserialized as datatoken; Token must
                    // be set here because GetDeviceList posts Token.token.
                    stringReader = new StringReader(this.LogIn.data.ToString());
                    RemoteLogin.Token = (jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(datatoken)) as datatoken);

                    bool flag = this.GetDeviceList(sender, e);

                    // A failed request and a reply code other than 1 are checked one after the
                    // other and show the same message.
                    if (!flag)
                    {
                        MessageBox.Show(RemoteLogin.s_defaltStruct.GetDeviceFail);
                        return;
                    }
                    else
                    {
                        if (this.DeviceList.code != 1)
                        {
                            MessageBox.Show(RemoteLogin.s_defaltStruct.GetDeviceFail);
                            return;
                        }
                        else
                        {
                            //获取服务器端Token
                            RemoteLogin.user = new RemoteUser();
                            RemoteLogin.user.Name = text2;
                            RemoteLogin.user.Password = text3;
                            RemoteLogin.user.Token = RemoteLogin.Token.token;
                            RemoteLogin.user.Mobile = RemoteLogin.Token.mobile;
                            // Each array element becomes one sninfo in the same order; with three
                            // devices, sninfo gets length 3 and indexes 0 to 2.
                            JArray jArray = JsonConvert.DeserializeObject(this.DeviceList.data.ToString()) as JArray;
                            RemoteLogin.user.snList = jArray;

                            RemoteLogin.user.sninfo = new sninfo[jArray.Count];
                            for (int i = 0; i < jArray.Count; i++)
                            {
                                stringReader = new StringReader(jArray[i].ToString());
                                sninfo sni = (jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(sninfo)) as sninfo);
                                RemoteLogin.user.sninfo[i] = sni;
                            }

                            // LoginStatus is set before the remote file query and the tree reload,
                            // so both run with the logged-in flag already true.
                            MainForm.LoginStatus = true;

                            // The timer is reset and restarted before each step, so it measures
                            // the file query and the tree load one at a time; after the last Stop
                            // it holds the tree load time.
                            AppHelper.ElapsedTimer.Reset();
                            AppHelper.ElapsedTimer.Start();
                            RemoteFileSync2.InquireAllRemoteFiles();

                            AppHelper.ElapsedTimer.Stop();
                            AppHelper.ElapsedTimer.Reset();
                            AppHelper.ElapsedTimer.Start();
                            PrjTreeForm.LoadTreeVPrj();
                            AppHelper.ElapsedTimer.Stop();

                            // The token is stored on the link before Connect is given the same
                            // token.
                            MqttClientHub.Link.CurrentToken = RemoteLogin.user.Token;
                            MqttClientHub.Link.Connect(RemoteLogin.user.Token, null);

                            MessageBox.Show(RemoteLogin.s_defaltStruct.LoginSucc);
                            this.Login_StateLabel.Text = RemoteLogin.s_defaltStruct.Logged;
                            this.userpassword.Name = text2;
                            // The password is saved when either box is checked. For example, with
                            // Remember off and Auto on it is still saved for BackgroundLogin, but
                            // Login_Load will not fill it into the field.
                            this.userpassword.Passwoed = Login_RemPwdCh.Checked || Login_AutoLoadCh.Checked ? text3 : "";
                            this.userpassword.RememberPassword = Login_RemPwdCh.Checked;
                            this.userpassword.AutoLogin = Login_AutoLoadCh.Checked;
                            // Same file path that UserStruct.ReadFile reads from, so the next
                            // start finds these values.
                            this.userpassword.WriteToFile(AppHelper.SettingsFolder + ActivationGuard.GetProtectedString(47900), true);
                            // The firmware update check runs only when
                            // AppHelper.IsFeatureTwoEnabled() returns false.
                            if (!AppHelper.IsFeatureTwoEnabled())
                                FirmwareUpdater.RunUpdateCheck();


                        }
                    }

                }
                else
                {
                    // The server's msg is appended to the local failure text, so a rejected login
                    // shows the server's reason.
                    MessageBox.Show(RemoteLogin.s_defaltStruct.LoginFail + ActivationGuard.GetProtectedString(8002) + this.LogIn.msg);
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetDeviceList(object sender, EventArgs e)
        {
            string text = AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(47920);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add(ActivationGuard.GetProtectedString(9910), RemoteLogin.Token.token);
            string text2 = RemoteLogin.POST(text, dictionary);
            if (text2 == "")
            {
                return false;
            }
            else
            {
                JsonSerializer jsonSerializer = new JsonSerializer();
                StringWriter stringWriter = new StringWriter();
                StringReader stringReader = new StringReader(text2);
                this.DeviceList = jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(JsonObject)) as JsonObject;


                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InquireDataReportQuery(string psn, string ptime_range)
        {
            string text = AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(47956);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            string text2 = this.DeviceList.data.ToString();
            dictionary.Add(ActivationGuard.GetProtectedString(9910), RemoteLogin.Token.token);
            dictionary.Add(ActivationGuard.GetProtectedString(47990), psn);

            dictionary.Add(ActivationGuard.GetProtectedString(47998), psn);

            dictionary.Add(ActivationGuard.GetProtectedString(48010), ptime_range);


            string text3 = RemoteLogin.POST(text, dictionary);
            if (text3 == "")
            {
                // On failure a message is shown and DataReportQuery keeps its earlier value;
                // callers get no return value to test.
                MessageBox.Show(RemoteLogin.s_defaltStruct.DataQueryFail);
                return;
            }
            else
            {
                JsonSerializer jsonSerializer = new JsonSerializer();
                StringWriter stringWriter = new StringWriter();
                StringReader stringReader = new StringReader(text3);
                RemoteLogin.DataReportQuery = jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(JsonObject)) as JsonObject;



            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ModifyNickName(string psn, string poldname, string pnickname)
        {
            string text = AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(48034);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            string text2 = this.DeviceList.data.ToString();
            dictionary.Add(ActivationGuard.GetProtectedString(9910), RemoteLogin.Token.token);
            dictionary.Add(ActivationGuard.GetProtectedString(48086), poldname);
            dictionary.Add(ActivationGuard.GetProtectedString(48104), pnickname);
            dictionary.Add(ActivationGuard.GetProtectedString(47990), psn);
            string text3 = RemoteLogin.POST(text, dictionary);


            if (text3 == "")
            {
                MessageBox.Show(RemoteLogin.s_defaltStruct.ModifyAliasFail);
                return false;
            }
            else
            {
                JsonSerializer jsonSerializer = new JsonSerializer();
                StringWriter stringWriter = new StringWriter();
                StringReader stringReader = new StringReader(text3);
                JsonObject jsonObject = null;
                jsonObject = (jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(JsonObject)) as JsonObject);
                // Only a code of exactly 0 counts as refused; any other code, not just 1, returns
                // true.
                if (jsonObject.code == 0)
                {
                    return false;
                }

                return true;

            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InquireRemoteFile(string keyword, int pindex)
        {
            string text = AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(9868);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            string text2 = this.DeviceList.data.ToString();
            dictionary.Add(ActivationGuard.GetProtectedString(9910), RemoteLogin.Token.token);
            dictionary.Add(ActivationGuard.GetProtectedString(9924), keyword);

            string text3 = "";
            // An exception here returns false with no message, while an empty reply shows
            // LoadRemoteFilesFail, so the two failures look different to the user.
            try
            {
                text3 = RemoteLogin.POST(text, dictionary);
            }
            catch
            {
                return false;
            }



            if (text3 == "")
            {
                MessageBox.Show(RemoteLogin.s_defaltStruct.LoadRemoteFilesFail);
                return false;
            }
            else
            {
                JsonSerializer jsonSerializer = new JsonSerializer();
                StringWriter stringWriter = new StringWriter();
                StringReader stringReader = new StringReader(text3);
                JsonObject jsonObject = null;
                jsonObject = (jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(JsonObject)) as JsonObject);
                // Unlike ModifyNickName, anything other than code 1 is a failure here, and the
                // existing slot is left untouched.
                if (jsonObject.code != 1)
                {
                    return false;
                }

                JArray jArray1 = JsonConvert.DeserializeObject(jsonObject.data.ToString()) as JArray;
                // The slot is replaced with a new object; a reply holding five files gives a
                // FileInfoClassList of length 5.
                RemoteFileSync2.RemoteFileClasses[pindex] = new RemoteFileClass();
                RemoteFileSync2.RemoteFileClasses[pindex].FileInfoClassList = new RemoteFileInfoClass[jArray1.Count];
                for (int j = 0; j < jArray1.Count; j++)
                {
                    stringReader = new StringReader(jArray1[j].ToString());

                    RemoteFileSync2.RemoteFileClasses[pindex].FileInfoClassList[j] = (jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(RemoteFileInfoClass)) as RemoteFileInfoClass);
                }
                return true;

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InstReport(string pInst, string psn)
        {
            string url = AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(48124);

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add(ActivationGuard.GetProtectedString(48160), pInst);//发送的地方
            dictionary.Add(ActivationGuard.GetProtectedString(47990), psn);
            dictionary.Add(ActivationGuard.GetProtectedString(9910), RemoteLogin.Token.token);

            string recv = RemoteLogin.POST(url, dictionary);

            if (recv == "")
            {
                MessageBox.Show(RemoteLogin.s_defaltStruct.InstReportFail);
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_LoginButton_Click(object sender, EventArgs e)
        {
            // The login button and the Enter key (through AcceptButton) both go through the save
            // handler, which performs the login and saves settings.
            this.Login_SaveButton_Click(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_LogoutButton_Click(object sender, EventArgs e)
        {
            // Logout needs user to be set; the not-logged-in check keeps the unsubscribe calls
            // below from reading a null user.
            if (!MainForm.LoginStatus)
            {
                MessageBox.Show(RemoteLogin.s_defaltStruct.NotLoggedin);
                return;
            }
            else
            {
                //清除 令牌 刷新树形结构
                MqttClientHub.Link.Unsubscribe(RemoteLogin.user.Token);
                // Both unsubscribes read user before it is cleared on the next line; swapping the
                // order would make them read a null reference.
                MqttClientHub.Link.Unsubscribe(RemoteLogin.user.Mobile);
                RemoteLogin.user = null;
                MainForm.LoginStatus = false;
                // The tree is reloaded after LoginStatus is cleared, so it is rebuilt for the
                // logged-out state.
                PrjTreeForm.LoadTreeVPrj();
                MessageBox.Show(RemoteLogin.s_defaltStruct.SignOut);
                this.Login_StateLabel.Text = RemoteLogin.s_defaltStruct.NotLoggedin;
                MainForm.ConnectPLC = "";  //注销后链接PLC需重新输入密码
                MainForm.GetInstance().ButtonChecked(2);

            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_Load(object sender, EventArgs e)
        {
            // The official site button is hidden whenever the licensed flag is set.
            if (AppHelper.IsLicensedFlagSet())
            {
                this.Login_OfficialButton.Visible = false;
            }

            if (MainForm.LoginStatus)
            {
                this.Login_StateLabel.Text = RemoteLogin.s_defaltStruct.Logged;
            }
            else
            {
                this.Login_StateLabel.Text = RemoteLogin.s_defaltStruct.NotLoggedin;
            }
            ELSAREL.LorsaTix.Common.ErrCodeEnum errCodeEnum = this.userpassword.ReadFile(true);
            if (errCodeEnum == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
            {
                this.Login_UsrText.Text = this.userpassword.Name;
                // The saved password is shown only when Remember was on; a password saved for
                // auto-login alone stays out of the field.
                if (this.userpassword.RememberPassword)
                {
                    this.Login_PwdText.Text = this.userpassword.Passwoed;
                }
                else
                {
                    this.Login_PwdText.Text = "";
                }
                // Changing Checked here raises CheckedChanged when the value differs, and those
                // handlers write userpassword back to the settings file right away.
                this.Login_RemPwdCh.Checked = this.userpassword.RememberPassword;
                this.Login_AutoLoadCh.Checked = this.userpassword.AutoLogin;
            }
            else
            {
                return;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BackgroundLogin()
        {
            // The group directories are created on every call, even when the session is already
            // logged in.
            RemoteFileSync2.CreateGroupDirectories();
            if (MainForm.LoginStatus)
            {
                return;
            }

            string text = AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(9942);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // With NoRemote, fixed credentials from protected strings are used and the settings
            // file is not read; otherwise the saved file must load and AutoLogin must be on.
            if (AppHelper.NoRemote)
            {
                dictionary.Add(ActivationGuard.GetProtectedString(10014), ActivationGuard.GetProtectedString(9974));
                dictionary.Add(ActivationGuard.GetProtectedString(10026), ActivationGuard.GetProtectedString(9986));
            }
            else
            {
                ELSAREL.LorsaTix.Common.ErrCodeEnum errCodeEnum = this.userpassword.ReadFile(true);
                if (errCodeEnum != ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
                {
                    return;
                }
                if (!this.userpassword.AutoLogin)
                {
                    return;
                }
                dictionary.Add(ActivationGuard.GetProtectedString(10014), this.userpassword.Name);
                dictionary.Add(ActivationGuard.GetProtectedString(10026), this.userpassword.Passwoed);
            }

            try
            {
                string text2 = RemoteLogin.POST(text, dictionary);
                if (text2 == "")
                {
                    return;
                }
                JsonSerializer jsonSerializer = new JsonSerializer();
                StringReader stringReader = new StringReader(text2);
                this.LogIn = jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(JsonObject)) as JsonObject;
                if (this.LogIn.code == 1)
                {
                    MainForm.GetInstance().ButtonChecked(1);

                    stringReader = new StringReader(this.LogIn.data.ToString());
                    RemoteLogin.Token = (jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(datatoken)) as datatoken);

                    bool flag = this.GetDeviceList(null, null);
                    // A failed request or a code other than 1 ends the attempt with no message,
                    // leaving Token set but user and LoginStatus unchanged.
                    if (this.DeviceList.code != 1 || !flag)
                    {
                        return;
                    }

                    RemoteLogin.user = new RemoteUser();
                    RemoteLogin.user.Name = this.userpassword.Name;
                    RemoteLogin.user.Password = this.userpassword.Passwoed;
                    RemoteLogin.user.Token = RemoteLogin.Token.token;
                    RemoteLogin.user.Mobile = RemoteLogin.Token.mobile;
                    JArray jArray = JsonConvert.DeserializeObject(this.DeviceList.data.ToString()) as JArray;
                    RemoteLogin.user.snList = jArray;

                    RemoteLogin.user.sninfo = new sninfo[jArray.Count];
                    for (int i = 0; i < jArray.Count; i++)
                    {
                        stringReader = new StringReader(jArray[i].ToString());
                        sninfo sni = (jsonSerializer.Deserialize(new JsonTextReader(stringReader), typeof(sninfo)) as sninfo);
                        RemoteLogin.user.sninfo[i] = sni;
                    }

                    // Unlike the button path, this skips the timers, the saved-settings write and
                    // the firmware check, and refreshes the existing tree instance through
                    // UpdataTreeV.
                    MainForm.LoginStatus = true;
                    RemoteFileSync2.InquireAllRemoteFiles();
                    PrjTreeForm.GetInstance(false).UpdataTreeV();

                    MqttClientHub.Link.CurrentToken = RemoteLogin.user.Token;
                    MqttClientHub.Link.Connect(RemoteLogin.user.Token, null);
                }
            }
            catch
            {
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void Login_AutoLoadCh_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the whole struct as it is held in memory, so the stored name and password are
            // saved again along with the new flag.
            this.userpassword.AutoLogin = Login_AutoLoadCh.Checked;
            this.userpassword.WriteToFile(AppHelper.SettingsFolder + ActivationGuard.GetProtectedString(47900), true);//被勾选时写入信息
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_RemPwdCh_CheckedChanged(object sender, EventArgs e)
        {
            // Writes immediately, like the auto-login box; the saved password itself is changed
            // only by a successful login.
            this.userpassword.RememberPassword = Login_RemPwdCh.Checked;
            this.userpassword.WriteToFile(AppHelper.SettingsFolder + ActivationGuard.GetProtectedString(47900), true);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_TestButton_Click(object sender, EventArgs e)
        {
            // Each byte becomes one char with the same numeric value, so the 11-byte frame becomes
            // an 11-character string for InstReport to send.
            string text = "";
            byte[] frame = new byte[] { 1, 16, 0, 0, 0, 1, 2, 0, 44, 167, 141 };
            for (int i = 0; i < frame.Length; i++)
            {
                text += (char)frame[i];
            }
            string psn = ActivationGuard.GetProtectedString(48252);
            this.InstReport(text, psn);
        }


        #region 调出官网
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenOfficialSite(object sender, EventArgs e)//调出官网
        {
            // Starts the program named by the first protected string and passes it an address
            // built on the same base as the requests.
            System.Diagnostics.Process.Start(ActivationGuard.GetProtectedString(48170), AppHelper.GetMqttUser() + ActivationGuard.GetProtectedString(48198));
        }


        #endregion



        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing is true, then the form itself;
        /// GetInstance checks IsDisposed to know when to create a new form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region 界面代码

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteLogin));
            this.Login_PwdLabel = new System.Windows.Forms.Label();
            this.Login_StateLabel = new System.Windows.Forms.Label();
            this.Login_RemPwdCh = new System.Windows.Forms.CheckBox();
            this.Login_AutoLoadCh = new System.Windows.Forms.CheckBox();
            this.Login_TestButton = new System.Windows.Forms.Button();
            this.Login_LoginButton = new System.Windows.Forms.Button();
            this.Login_OfficialButton = new System.Windows.Forms.Button();
            this.Login_UserLabel = new System.Windows.Forms.Label();
            this.Login_OutButton = new System.Windows.Forms.Button();
            this.Login_PwdText = new System.Windows.Forms.TextBox();
            this.Login_UsrText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Login_UserLabel
            // 
            resources.ApplyResources(this.Login_UserLabel, ActivationGuard.GetProtectedString(480));
            this.Login_UserLabel.Name = ActivationGuard.GetProtectedString(480);
            // 
            // Login_PwdText
            // 
            resources.ApplyResources(this.Login_PwdText, ActivationGuard.GetProtectedString(12116));
            this.Login_PwdText.Name = ActivationGuard.GetProtectedString(12116);
            // 
            // Login_UsrText
            // 
            resources.ApplyResources(this.Login_UsrText, ActivationGuard.GetProtectedString(5130));
            this.Login_UsrText.Name = ActivationGuard.GetProtectedString(5130);
            // 
            // Login_PwdLabel
            // 
            resources.ApplyResources(this.Login_PwdLabel, ActivationGuard.GetProtectedString(432));
            this.Login_PwdLabel.Name = ActivationGuard.GetProtectedString(432);
            // 
            // Login_LoginButton
            // 
            resources.ApplyResources(this.Login_LoginButton, ActivationGuard.GetProtectedString(8074));
            this.Login_LoginButton.Name = ActivationGuard.GetProtectedString(8074);
            this.Login_LoginButton.UseVisualStyleBackColor = true;
            this.Login_LoginButton.Click += new System.EventHandler(this.Login_LoginButton_Click);
            // 
            // Login_OutButton
            // 
            resources.ApplyResources(this.Login_OutButton, ActivationGuard.GetProtectedString(8562));
            this.Login_OutButton.Name = ActivationGuard.GetProtectedString(8562);
            this.Login_OutButton.UseVisualStyleBackColor = true;
            this.Login_OutButton.Click += new System.EventHandler(this.Login_LogoutButton_Click);
            // 
            // Login_StateLabel
            // 
            resources.ApplyResources(this.Login_StateLabel, ActivationGuard.GetProtectedString(2194));
            this.Login_StateLabel.Name = ActivationGuard.GetProtectedString(2194);
            // 
            // Login_RemPwdCh
            // 
            resources.ApplyResources(this.Login_RemPwdCh, ActivationGuard.GetProtectedString(8618));
            this.Login_RemPwdCh.Checked = true;
            this.Login_RemPwdCh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Login_RemPwdCh.Name = ActivationGuard.GetProtectedString(8618);
            this.Login_RemPwdCh.UseVisualStyleBackColor = true;
            this.Login_RemPwdCh.CheckedChanged += new System.EventHandler(this.Login_RemPwdCh_CheckedChanged);
            // 
            // Login_OfficialButton
            // 
            resources.ApplyResources(this.Login_OfficialButton, ActivationGuard.GetProtectedString(8038));
            this.Login_OfficialButton.Name = ActivationGuard.GetProtectedString(8038);
            this.Login_OfficialButton.UseVisualStyleBackColor = true;
            this.Login_OfficialButton.Click += new System.EventHandler(this.OpenOfficialSite);
            // 
            // Login_AutoLoadCh
            // 
            resources.ApplyResources(this.Login_AutoLoadCh, ActivationGuard.GetProtectedString(48286));
            this.Login_AutoLoadCh.Checked = true;
            this.Login_AutoLoadCh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Login_AutoLoadCh.Name = ActivationGuard.GetProtectedString(48286);
            this.Login_AutoLoadCh.UseVisualStyleBackColor = true;
            this.Login_AutoLoadCh.CheckedChanged += new System.EventHandler(this.Login_AutoLoadCh_CheckedChanged);
            // 
            // Login_TestButton
            // 
            resources.ApplyResources(this.Login_TestButton, ActivationGuard.GetProtectedString(8056));
            this.Login_TestButton.Name = ActivationGuard.GetProtectedString(8056);
            this.Login_TestButton.UseVisualStyleBackColor = true;
            this.Login_TestButton.Click += new System.EventHandler(this.Login_TestButton_Click);
            // 
            // RemoteLogin
            // 
            this.AcceptButton = this.Login_LoginButton;
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.Login_TestButton);
            this.Controls.Add(this.Login_AutoLoadCh);
            this.Controls.Add(this.Login_OfficialButton);
            this.Controls.Add(this.Login_RemPwdCh);
            this.Controls.Add(this.Login_StateLabel);
            this.Controls.Add(this.Login_OutButton);
            this.Controls.Add(this.Login_LoginButton);
            this.Controls.Add(this.Login_PwdText);
            this.Controls.Add(this.Login_UsrText);
            this.Controls.Add(this.Login_PwdLabel);
            this.Controls.Add(this.Login_UserLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = ActivationGuard.GetProtectedString(46942);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Login_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 界面变量
        /// <summary>
        /// Controls created in InitializeComponent; the handlers read the user, password and both
        /// checkboxes directly.
        /// </summary>
        private Label Login_UserLabel;
        private TextBox Login_PwdText;
        private TextBox Login_UsrText;
        private Label Login_PwdLabel;
        private Button Login_LoginButton;
        private Button Login_OutButton;
        private Label Login_StateLabel;
        private CheckBox Login_RemPwdCh;
        private Button Login_OfficialButton;
        private CheckBox Login_AutoLoadCh;
        private Button Login_TestButton;
        #endregion

        /// <summary>
        /// Serializable settings record written by WriteToFile and restored by ReadFile; Passwoed
        /// holds the saved password, or "" when neither box was checked at login.
        /// </summary>
        [Serializable]
        public struct UserStruct
        {
            public string Name;

            public string Passwoed;

            public bool RememberPassword;

            public bool AutoLogin;

            /// <summary>
            /// Returns OK when AppHelper.SerializeToFile succeeds and SavePLCInfo otherwise;
            /// callers in this file ignore the result.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ErrCodeEnum WriteToFile(string SavePath, bool IsBinXML)
            {
                if (AppHelper.SerializeToFile(this, SavePath, IsBinXML))
                    return ErrCodeEnum.OK;
                else
                    return ErrCodeEnum.SavePLCInfo;
            }

            /// <summary>
            /// Reads from the fixed settings path, while WriteToFile takes its path from the
            /// caller; on failure the struct keeps its current values and SavePLCInfo is returned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ErrCodeEnum ReadFile(bool IsBinXML)
            {
                // Assigning the struct to object makes a boxed copy, which DeserializeFromFile may
                // replace through ref.
                object obj = this;
                bool flag = AppHelper.DeserializeFromFile(ref obj, AppHelper.SettingsFolder + ActivationGuard.GetProtectedString(47900), IsBinXML);
                if (!flag)
                {
                    return ErrCodeEnum.SavePLCInfo;
                }
                // Copying the result back into this is what updates the caller's struct; it works
                // on userpassword because the method is called on that field itself rather than on
                // a copy.
                this = (RemoteLogin.UserStruct)obj;
                return ErrCodeEnum.OK;
            }
        }
    }
}
