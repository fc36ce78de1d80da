/*
 * Builds 24 rows of frequency and pulse-count label/up-down pairs inside segmentGroupBox on first
 * use. It then shows only the first spSegment rows and resizes the group box and the form to fit.
 * The controls persist in the form's four arrays, so later calls only change visibility and sizes.
 * It ends by calling AdjustValRange, which calls back here only while the arrays are still null,
 * so the two do not recurse.
 */
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class PLSRForm
    {
        /// <summary>
        /// 创建频率和脉冲数的界面对象（根据变速段数）
        /// </summary>
        private void CreateFreq_PlsNumObject()
        {
            // Each row's labels join part_1, the one-based segment number, and part_2 for
            // frequency or part_3 for pulse count.
            string part_1 = LangPLSRForm.Segment;
            string part_2 = ActivationGuard.GetProtectedString(706) + LangPLSRForm.Freq + ActivationGuard.GetProtectedString(712);
            string part_3 = ActivationGuard.GetProtectedString(706) + LangPLSRForm.PlsNum + ActivationGuard.GetProtectedString(712);


            // labSpeedArray serves as the built-once flag, because all four arrays are filled
            // together in this block.
            if (labSpeedArray == null)
            {   //第一次调用该方法进行初始化
                #region 初始化 先把界面对象给出来
                labSpeedArray = new Label[24]; labNumArray = new Label[24];
                updSpeedArray = new NumericUpDown[24]; updNumArray = new NumericUpDown[24];
                for (int i = 0; i < 24; i++)
                {
                    labSpeedArray[i] = new Label();
                    labNumArray[i] = new Label();
                    updSpeedArray[i] = new NumericUpDown();
                    updNumArray[i] = new NumericUpDown();
                }
                #endregion

                #region 先把24段的界面建起来
                labSpeedArray[0].AutoSize = true;
                // Row 1 is anchored 20 pixels below lab2 for frequency and 20 pixels below lab1
                // for pulse count. Each up-down is raised by half its height difference from its
                // label so the two line up on their centers.
                labSpeedArray[0].Left = lab2.Left; labSpeedArray[0].Top = lab2.Top + lab2.Height + 20;
                labSpeedArray[0].Text = part_1 + "1" + part_2;
                segmentGroupBox.Controls.Add(labSpeedArray[0]);

                // Each up-down's Left depends on its label's Right, so the label's text and
                // AutoSize are set before this line.
                updSpeedArray[0].Left = labSpeedArray[0].Right + 1;
                updSpeedArray[0].Top = labSpeedArray[0].Top - (updSpeedArray[0].Height - labSpeedArray[0].Height) / 2;
                updSpeedArray[0].Size = new System.Drawing.Size(91, 21);
                segmentGroupBox.Controls.Add(updSpeedArray[0]);

                labNumArray[0].AutoSize = true;
                labNumArray[0].Left = updSpeedArray[0].Right + 10; labNumArray[0].Top = lab1.Top + lab1.Height + 20;
                labNumArray[0].Text = part_1 + "1" + part_3;
                segmentGroupBox.Controls.Add(labNumArray[0]);

                updNumArray[0].Left = labNumArray[0].Right + 1;
                updNumArray[0].Top = labNumArray[0].Top - (updNumArray[0].Height - labNumArray[0].Height) / 2;
                updNumArray[0].Size = new System.Drawing.Size(91, 21);
                segmentGroupBox.Controls.Add(updNumArray[0]);

                //界面控件进行初始化，使其显示在合适的位置
                for (int i = 1; i < 24; i++)
                {
                    labSpeedArray[i].AutoSize = true; labNumArray[i].AutoSize = true;
                    labSpeedArray[i].Text = part_1 + (i + 1) + part_2;
                    labNumArray[i].Text = part_1 + (i + 1) + part_3;

                    updSpeedArray[i].Size = new System.Drawing.Size(91, 21);
                    updNumArray[i].Size = new System.Drawing.Size(91, 21);

                    // Within 1..23 only i = 12 takes this branch. Segment 13 starts a second block
                    // level with row 1, 20 pixels to the right of segment 1's pulse-count box, and
                    // segments 14 to 24 stack under it.
                    if (i % 12 == 0)
                    {   //这个地方涉及换行，需要把控件的位置便移下
                        labSpeedArray[i].Left = updNumArray[0].Right + 20;
                        labSpeedArray[i].Top = labSpeedArray[0].Top;
                        segmentGroupBox.Controls.Add(labSpeedArray[i]);

                        updSpeedArray[i].Left = labSpeedArray[i].Right + 1;
                        updSpeedArray[i].Top = updNumArray[0].Top;
                        segmentGroupBox.Controls.Add(updSpeedArray[i]);

                        labNumArray[i].Left = updSpeedArray[i].Right + 10;
                        labNumArray[i].Top = labSpeedArray[i].Top;
                        segmentGroupBox.Controls.Add(labNumArray[i]);

                        updNumArray[i].Left = labNumArray[i].Right + 1;
                        updNumArray[i].Top = updSpeedArray[i].Top;
                        segmentGroupBox.Controls.Add(updNumArray[i]);
                    }
                    else
                    {   //这是在本行元素设置
                        // Every other row sits 20 pixels below the previous one in its block and
                        // keeps that block's left edges.
                        labSpeedArray[i].Left = labSpeedArray[i - 1].Left;
                        labSpeedArray[i].Top = labSpeedArray[i - 1].Top + labSpeedArray[i - 1].Height + 20;
                        segmentGroupBox.Controls.Add(labSpeedArray[i]);

                        updSpeedArray[i].Left = labSpeedArray[i].Right + 1;
                        updSpeedArray[i].Top = labSpeedArray[i].Top - (updSpeedArray[i].Height - labSpeedArray[i].Height) / 2;
                        segmentGroupBox.Controls.Add(updSpeedArray[i]);

                        labNumArray[i].Left = labNumArray[i - 1].Left;
                        labNumArray[i].Top = labNumArray[i - 1].Top + labNumArray[i - 1].Height + 20;
                        segmentGroupBox.Controls.Add(labNumArray[i]);

                        updNumArray[i].Left = labNumArray[i].Right + 1;
                        updNumArray[i].Top = labNumArray[i].Top - (updNumArray[i].Height - labNumArray[i].Height) / 2;
                        segmentGroupBox.Controls.Add(updNumArray[i]);
                    }
                }

                #endregion
            }

            // Only rows with an index below spSegment are shown; spSegment 5 shows segments 1 to 5
            // and hides 6 to 24.
            for (int i = 0; i < 24; i++)
            {
                bool Is = i < spSegment;
                labSpeedArray[i].Visible = Is;
                updSpeedArray[i].Visible = Is;
                labNumArray[i].Visible = Is;
                updNumArray[i].Visible = Is;
            }

            // Both blocks share the same row positions, so with 12 or more segments the 12th row
            // is the lowest. With fewer, the last visible row sets the height. spSegment must be
            // at least 1 because index spSegment - 1 is read.
            if (spSegment >= 12)
                segmentGroupBox.Height = updNumArray[11].Bottom + 20;
            else segmentGroupBox.Height = updNumArray[spSegment - 1].Bottom + 20;

            // The form grows or shrinks with the group box and keeps a 40-pixel margin below it.
            Height = segmentGroupBox.Bottom + 40;

            // Reapplies the value limits for the current bit width to all 24 up-downs, including
            // the ones just created.
            AdjustValRange();
        }
    }
}
