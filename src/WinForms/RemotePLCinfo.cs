/*
 * Queries the server for one PLC's reported data over a chosen range and shows the result in a
 * read-only grid. GetInstance keeps a single form alive, creating it only when none exists or the
 * last was disposed. On every call it points the form at the given serial number, retitles it and
 * empties the grid. The button hands the serial and the range text ("1", "7" or "30") to
 * RemoteLogin, which leaves its answer in the shared static RemoteLogin.DataReportQuery. The form
 * reads that answer back to fill the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using Newtonsoft.Json;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 云端PLC的上报数据查询：按时间范围（天数）向服务器查询，结果列表显示
    /// </summary>
    public partial class RemotePLCinfo : Form
    {
        private static RemotePLCinfo _Instance = null;
        private static MultiLanguage.LangPrjTreeFormStruct lang;
        private static MultiLanguage.LangRemoteLoginStruct loginLang;
        private string sn;

        public static RemotePLCinfo GetInstance(string psn)
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new RemotePLCinfo();
            _Instance.sn = psn;
            _Instance.Text = lang.DataQuery + " " + psn;
            _Instance.dataGridView.DataSource = null;
            return _Instance;
        }

        public RemotePLCinfo()
        {
            InitializeComponent();
            this.btnQuery.Text = lang.DataQuery;
            this.comboBoxRange.SelectedIndex = 0;
        }

        void btnQuery_Click(object sender, EventArgs e)
        {
            // Cleared first so that a result left by an earlier query cannot be shown again. If
            // the call leaves it null, there is nothing to show and the click ends without a
            // message.
            RemoteLogin.DataReportQuery = null;
            RemoteLogin.GetInstance(false).InquireDataReportQuery(sn, comboBoxRange.Text);
            if (RemoteLogin.DataReportQuery == null)
                return;
            // A code of 1 with data present is the only case treated as success. Any other case
            // shows the failure text followed by the server's msg.
            if (RemoteLogin.DataReportQuery.code != 1 || RemoteLogin.DataReportQuery.data == null)
            {
                MessageBox.Show(loginLang.DataQueryFail + " " + RemoteLogin.DataReportQuery.msg);
                return;
            }
            try
            {
                // Newtonsoft turns a JSON array of objects into a table with one column per
                // property. Text of another shape throws a JsonException, which is caught below.
                dataGridView.DataSource = JsonConvert.DeserializeObject<DataTable>(RemoteLogin.DataReportQuery.data.ToString());
            }
            catch (JsonException)
            {
                MessageBox.Show(loginLang.DataQueryFail);
            }
        }
    }
}
