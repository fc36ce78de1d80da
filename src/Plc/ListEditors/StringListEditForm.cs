/*
 * Lets the user view and edit a short list of path strings kept in configuration through
 * AppHelper.LoadRecentFiles and AppHelper.SaveRecentFiles. The list is held in pathList, which
 * matches destList index for index. Each edit changes pathList, saves the whole list, then reloads
 * it from configuration and rebuilds the list box. Clicking an item copies it into the text box,
 * where it can replace the selected entry, be appended as a new entry while fewer than four exist,
 * or the selected entry can be deleted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Logging;

namespace Plc.ListEditors
{
    /// <summary>
    /// 目标路径的设置器.
    /// </summary>
    internal partial class StringListEditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 表示默认路径
        /// </summary>
        private List<string> pathList = new List<string>();


        /// <summary>
        /// Initializes a new instance of the <see cref="StringListEditForm"/> class.
        /// 默认构造
        /// </summary>
        public StringListEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置路径的模块
        /// 加载窗口时加载已设置好的路径，即默认路径
        /// </summary>
        private void FromLoad(object sender, EventArgs e)
        {
            //添加默认路径
            this.AddDestList();
        } 
        
        #region 公用函数

        /// <summary>
        /// 从配置中读取路径到字符串列表
        /// </summary>
        private void LoadPathList()
        {
            string[] paths;
            AppHelper.LoadRecentFiles(out paths);
            // Cleared first so repeated reloads replace entries instead of appending duplicates;
            // an empty configuration leaves the list empty.
            pathList.Clear();
            for (int i = 0; i < paths.Length; i++)
            {
                pathList.Add(paths[i]);
            }
        }

        /// <summary>
        /// 为窗体添加默认的路径
        /// </summary>
        /// <remarks>
        /// 读取到字符串列表中
        /// 同步到窗体列表
        /// </remarks>
        private void AddDestList()
        {
            // Reloads from configuration instead of reusing pathList, so the list box shows what
            // was saved; the handlers rely on destList rows matching pathList indexes afterward.
            this.LoadPathList();
            //清空窗体列表
            destList.Items.Clear();
            for (int i = 0; i < pathList.Count; i++)
			{
                destList.Items.Add(pathList[i].ToString());
			}

        }

        /// <summary>
        /// 添加默认的路径到配置文件中
        /// </summary>
        private void AddFileSave()
        {
            // Writes the full list in its current order on every call, so the saved order is the
            // pathList order.
            string[] str_Array = new string[pathList.Count];
            for (int i = 0; i < pathList.Count; i++)
            {
                str_Array[i] = pathList[i].ToString();
            }
            AppHelper.SaveRecentFiles(str_Array);
        }
        #endregion

        #region 增删改路径

        /// <summary>
        /// 窗体列表的单击改变事件
        /// </summary>
        private void destList_Click(object sender, EventArgs e)
        {
            // -1 means no row is selected, so there is nothing to copy.
            if(destList.SelectedIndex == -1)
                return;
            
            this.inputtextbox.Text = destList.Items[destList.SelectedIndex].ToString();
        }

        /// <summary>
        /// 用文本框的值修改选中的一项
        /// 刷新窗体列表
        /// </summary>
        private void modifybutton_Click(object sender, EventArgs e)
        {
            // Read before the refresh, because AddDestList clears the list box and drops the
            // selection.
            int selectIndex = destList.SelectedIndex;
            if (selectIndex == -1)
            {
                return;
            }
            // Valid only because list box rows and pathList share indexes; an empty text box
            // stores an empty string.
            pathList[selectIndex] = inputtextbox.Text;
            //自动保存到配置文件
            this.AddFileSave();
            //刷新窗体列表
            this.AddDestList();
            // Restores the selection that the refresh cleared.
            destList.SelectedIndex = selectIndex;
        }

        /// <summary>
        /// 添加到下一格按钮
        /// 将下方文本框的值写入到字符串列表并刷新窗体列表
        /// </summary>
        private void understairsaddsave_Click(object sender, EventArgs e)
        {
            //最多4格
            if (pathList.Count >= 4)
            {
                return;
            }
            //添加到下一格路径
            pathList.Add(inputtextbox.Text);
            //自动保存到配置文件
            this.AddFileSave();
            //刷新窗体列表
            this.AddDestList();
            // Selects the appended row; e.g. with two saved paths, the new one lands at index 2.
            destList.SelectedIndex = destList.Items.Count - 1;
        }

        /// <summary>
        /// 将选中的删除
        /// </summary>
        private void deletebutton_Click(object sender, EventArgs e)
        {
            int selectIndex = -1;
            selectIndex = this.destList.SelectedIndex;
            if (selectIndex == -1)
            {
                return;
            }
            //先在字符串列表里删除
            this.pathList.RemoveAt(selectIndex);
            //保存到配置文件
            this.AddFileSave();
            //刷新窗体列表
            this.AddDestList();

            // Selects the row above the removed one, e.g. removing index 2 of 3 selects index 1;
            // removing index 0 leaves nothing selected.
            if (selectIndex != 0)
                this.destList.SelectedIndex = selectIndex - 1;
        }
        #endregion

        /// <summary>
        /// 单击文本框时全选
        /// </summary>
        private void inputtextbox_Click(object sender, EventArgs e)
        {
            inputtextbox.SelectAll();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            // Each handler has already saved its change, so nothing is left to commit when
            // closing.
            this.Close();
        }
      
    }
}
