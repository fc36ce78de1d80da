/*
 * Edits the settings of three PLC serial ports in one reusable window. GetInstance binds the
 * shared PLC, fills the option lists and copies the PLC's three ConfSerialPort arrays into working
 * copies. The tree picks which port's copy the controls show, and SaveData packs the controls back
 * into that copy. OK commits the copies into the PLC data. Read and Write convert between the
 * copies and the device's register and coil blocks through ReadChange and WriteChange, whose
 * layout and bit adjustments depend on the firmware model and system version numbers.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms;

public class ConfigSeriaProtForm : Form
{
    #region ---------- static ----------

    /// <summary>
    /// Localized UI strings used for combo item names and message boxes.
    /// </summary>
    private static MultiLanguage.LangConfigPLCSerialFormStruct S = MultiLanguage.LangConfigPLCSerialForm;

    /// <summary>
    /// Single shared window; GetInstance reuses it until it has been disposed.
    /// </summary>
    private static ConfigSeriaProtForm _instance;
    /// <summary>
    /// PLC whose data, version info and comms every instance method reads; set by GetInstance
    /// before any other call.
    /// </summary>
    private static PLC _plc;

    /// <summary>
    /// Firmware model number from which the "1:1" mode (value 3) is offered and written unchanged;
    /// below it, WriteChange turns mode 3 into 0 for ports 1 and 2.
    /// </summary>
    private static short MinFwModelNoFor1To1 = 782;

    /// <summary>
    /// Each call rebinds the PLC and reloads the working copies, so edits not yet committed through
    /// OK or Write are discarded. InitForm must run after _plc is set because it reads the PLC's
    /// version info.
    /// </summary>
    public static ConfigSeriaProtForm GetInstance(PLC mPLC)
    {
        if (_instance == null || _instance.IsDisposed)
        {
            _instance = new ConfigSeriaProtForm();
        }
        _plc = mPLC;
        _instance.InitForm();
        _instance.PLCDataToTempData();
        return _instance;
    }

    #endregion

    #region ---------- fields ----------

    public ConfigPageEnum CurPage;
    /// <summary>
    /// Working copies per port: slot 0 holds the mode, 1 the station spinner value, 2 the packed
    /// format word, 3 the timeout and 4 the timeout-mode choice; port 2 also uses slot 5 as a
    /// marker checked against 255.
    /// </summary>
    public short[] tmpPLCSerial1;
    public short[] tmpPLCSerial2;
    public short[] tmpPLCSerial3;

    /// <summary>
    /// Note texts; InitForm shows one of them, chosen by UI language and chip name.
    /// </summary>
    private string tminationResistance;
    private string tnoneTerminationResistance;
    private string tjianyanChange;
    private string tpeizhiDaima;

    #endregion

    #region ---------- constructor ----------

    public ConfigSeriaProtForm()
    {
        CurPage = ConfigPageEnum.Serial;
        tminationResistance = "终端电阻110";
        tnoneTerminationResistance = "终端电阻220";
        tjianyanChange = "0验校切换";
        tpeizhiDaima = "20配置代码";
        InitializeComponent();
    }

    #endregion

    #region ---------- InitForm ----------

    /// <summary>
    /// Rebuilds every option list so that repeated calls on the reused window don't duplicate
    /// items. Each item's Value is the code that SaveData packs into the format word, not the list
    /// position.
    /// </summary>
    public void InitForm()
    {
        if (MultiLanguage.Nation == "zh-CN")
        {
            if (_plc.VerInfo.SelInfo.plcChip == "NK16") labelNote.Text = tpeizhiDaima;
            else labelNote.Text = tjianyanChange;
        }
        else
        {
            if (_plc.VerInfo.SelInfo.plcChip == "NK16") labelNote.Text = tnoneTerminationResistance;
            else labelNote.Text = tminationResistance;
        }
        Init_comboBox6(_plc.VerInfo.FWInfo.CurFWModelNo);

        #region 控件初始化

        // 波特率
        comboBoxBaudRate.Items.Clear();
        ItemStruct tmpItem;
        // The loop doubles before adding, so codes 3 to 9 get 300, 600, 1200, 2400, 4800, 9600 and
        // 19200; codes 0 to 2 then go to the three faster rates.
        var i = 150;
        for (var j = 3; j <= 9; j++)
        {
            i *= 2;
            tmpItem.Name = i.ToString();
            tmpItem.Value = j;
            comboBoxBaudRate.Items.Add(tmpItem);

        }
        tmpItem.Name = "38400";
        tmpItem.Value = 0;
        comboBoxBaudRate.Items.Add(tmpItem);
        tmpItem.Name = "57600";
        tmpItem.Value = 1;
        comboBoxBaudRate.Items.Add(tmpItem);
        tmpItem.Name = "115200";
        tmpItem.Value = 2;
        comboBoxBaudRate.Items.Add(tmpItem);

        // 校验位
        comboBoxParity.Items.Clear();
        tmpItem.Name = S.None;
        tmpItem.Value = 0;
        comboBoxParity.Items.Add(tmpItem);
        // Odd parity is code 3 and even is code 1, so parity codes don't follow list order.
        tmpItem.Name = S.Odd;
        tmpItem.Value = 3;
        comboBoxParity.Items.Add(tmpItem);
        tmpItem.Name = S.Even;
        tmpItem.Value = 1;
        comboBoxParity.Items.Add(tmpItem);

        // 数据位
        comboBoxDataBits.Items.Clear();
        tmpItem.Name = "7";
        tmpItem.Value = 0;
        comboBoxDataBits.Items.Add(tmpItem);
        tmpItem.Name = "8";
        tmpItem.Value = 1;
        comboBoxDataBits.Items.Add(tmpItem);

        // 停止位
        comboBoxStopBits.Items.Clear();
        tmpItem.Name = "1";
        tmpItem.Value = 0;
        comboBoxStopBits.Items.Add(tmpItem);
        tmpItem.Name = "2";
        tmpItem.Value = 1;
        comboBoxStopBits.Items.Add(tmpItem);

        // 超时
        comboBoxTimeoutMode.Items.Clear();
        tmpItem.Name = S.Timeoute;
        tmpItem.Value = 0;
        comboBoxTimeoutMode.Items.Add(tmpItem);
        tmpItem.Name = S.QuitCM;
        tmpItem.Value = 1;
        comboBoxTimeoutMode.Items.Add(tmpItem);

        treeViewPorts.Focus();
        // Selects the first port so that the Load handler and SaveData have a SelectedNode.
        treeViewPorts.SelectedNode = treeViewPorts.Nodes[0];

        #endregion

    }

    /// <summary>
    /// Copies are taken element by element, so editing the working arrays leaves _plc.Data
    /// untouched until TempDataToPLCData runs.
    /// </summary>
    public void PLCDataToTempData()
    {
        var j = _plc.Data;
        tmpPLCSerial1 = new short[j.ConfSerialPort1.Length];
        tmpPLCSerial2 = new short[j.ConfSerialPort2.Length];
        j.ConfSerialPort1.CopyTo(tmpPLCSerial1, 0);
        j.ConfSerialPort2.CopyTo(tmpPLCSerial2, 0);
        tmpPLCSerial3 = new short[j.ConfSerialPort3.Length];
        j.ConfSerialPort3.CopyTo(tmpPLCSerial3, 0);

        // On first load of a port 2 array without the 255 marker, the marker is set and, on NK16
        // chips only, port 2's mode field (bits 8–10 of slot 2) is forced to 1.
        if (tmpPLCSerial2[5] != 255)
        {
            tmpPLCSerial2[5] = 255;
            if (_plc.VerInfo.SelInfo.plcChip == "NK16")
            {
                tmpPLCSerial2[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial2[2], 1, 8, 3);
            }
        }
    }

    /// <summary>
    /// With NeedSaveData, a SaveData failure such as a bad timeout text stops the commit and
    /// returns false. Otherwise the three working arrays are copied into new arrays on the PLC
    /// data.
    /// </summary>
    public bool TempDataToPLCData(bool NeedSaveData)
    {
        var ot = true;
        if (NeedSaveData)
        {
            ot = SaveData();
        }
        if (ot)
        {
            _plc.Data.ConfSerialPort1 = new short[tmpPLCSerial1.Length];
            _plc.Data.ConfSerialPort2 = new short[tmpPLCSerial2.Length];
            tmpPLCSerial1.CopyTo(_plc.Data.ConfSerialPort1, 0);
            tmpPLCSerial2.CopyTo(_plc.Data.ConfSerialPort2, 0);
            _plc.Data.ConfSerialPort3 = new short[tmpPLCSerial3.Length];
            tmpPLCSerial3.CopyTo(_plc.Data.ConfSerialPort3, 0);
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Packs the controls into slots 0–4 of the port selected in the tree. It returns false without
    /// changing anything when no node is selected, the timeout text doesn't parse, or the index is
    /// outside 0–2.
    /// </summary>
    public bool SaveData()
    {
        int i;
        short tmpChoice;
        short tmpBaud = 1;
        short tmpPar = 0;
        short tmpTimeOut = 0;
        short tmpStation = 0;
        if (treeViewPorts.SelectedNode == null) return false;
        i = treeViewPorts.SelectedNode.Index;
        // Slot 1 takes the station spinner's value even though the local is named tmpBaud; the
        // baud code goes into the format word below.
        tmpBaud = (short)numericUpDownStation.Value;
        try
        {
            // Parsing as ushort accepts 0–65535, and the cast keeps the bits, so 40000 is stored
            // as -25536. Empty or non-numeric text lands in the catch.
            tmpTimeOut = (short)ushort.Parse(textBoxTimeout.Text);
        }
        catch (Exception)
        {
            MessageBox.Show(S.PacketDTSI);
            return false;
        }

        int iii;
        iii = (int)AppHelper.GetComboValue(comboBoxTimeoutMode);
        tmpStation = (short)iii;
        // Read as value, start bit and width, the fields are data bits at bit 0, parity at bits
        // 1–2, stop bits at bit 3, baud at bits 4–7 and mode at bits 8–10, the same positions
        // UpdateCTCtrl extracts. For example 8 data bits (1), even parity (1), 1 stop bit (0),
        // 9600 (8) and mode 1 give 1 + 2 + 128 + 256 = 387.
        tmpPar = (short)AppHelper.SetBitsFromInt(tmpPar, (int)AppHelper.GetComboValue(comboBoxDataBits), 0, 1);
        tmpPar = (short)AppHelper.SetBitsFromInt(tmpPar, (int)AppHelper.GetComboValue(comboBoxParity), 1, 2);
        tmpPar = (short)AppHelper.SetBitsFromInt(tmpPar, (int)AppHelper.GetComboValue(comboBoxStopBits), 3, 1);
        tmpPar = (short)AppHelper.SetBitsFromInt(tmpPar, (int)AppHelper.GetComboValue(comboBoxBaudRate), 4, 4);
        tmpPar = (short)AppHelper.SetBitsFromInt(tmpPar, (int)AppHelper.GetComboValue(comboBoxMode), 8, 3);
        // The mode is stored both in bits 8–10 of slot 2 and on its own in slot 0.
        tmpChoice = (short)(int)AppHelper.GetComboValue(comboBoxMode);

        switch (i)
        {
            case 0:
                tmpPLCSerial1[0] = tmpChoice;
                tmpPLCSerial1[1] = tmpBaud;
                tmpPLCSerial1[2] = tmpPar;
                tmpPLCSerial1[3] = tmpTimeOut;
                tmpPLCSerial1[4] = tmpStation;
                break;
            case 1:
                tmpPLCSerial2[0] = tmpChoice;
                tmpPLCSerial2[1] = tmpBaud;
                tmpPLCSerial2[2] = tmpPar;
                tmpPLCSerial2[3] = tmpTimeOut;
                tmpPLCSerial2[4] = tmpStation;
                break;
            case 2:
                tmpPLCSerial3[0] = tmpChoice;
                tmpPLCSerial3[1] = tmpBaud;
                tmpPLCSerial3[2] = tmpPar;
                tmpPLCSerial3[3] = tmpTimeOut;
                tmpPLCSerial3[4] = tmpStation;
                break;
            default:
                return false;
        }
        return true;
    }

    private void ConfigSeriaProtForm_Load(object _, EventArgs e)
    {
        // Shows the port selected by InitForm, which ran inside GetInstance before the form was
        // displayed.
        UpdateCTCtrl(treeViewPorts.SelectedNode.Index, tmpPLCSerial1, tmpPLCSerial2, tmpPLCSerial3);
    }

    private void treeViewPorts_NodeMouseClick(object _, TreeNodeMouseClickEventArgs e)
    {
        // Stores the current control values into the port currently selected in the tree before
        // the clicked port's values replace them.
        SaveData();
        groupBoxCommMode.Text = S.CommMode + " - " + e.Node.Text;
        UpdateCTCtrl(e.Node.Index, tmpPLCSerial1, tmpPLCSerial2, tmpPLCSerial3);
    }

    private void ConfigSeriaProtForm_Leave(object _, EventArgs e)
    {
        SaveData();
    }

    private void Button1_Click(object _, EventArgs e)
    {
        TempDataToPLCData(true);
        // Marks the project as changed even when the commit returned false.
        PLCProject.SetNeedSave_Backup(PrjChangeEnum.ConfModMessB, true);
    }

    private void Button5_Click(object _, EventArgs e)
    {
        Close();
    }

    private void Button2_Click(object _, EventArgs e)
    {
        ErrCodeEnum ok;
        // Checks the connection first, so a failed read is reported only when the device answered.
        ok = _plc.Comms.CheckPLC(false, false);
        if (ok != ErrCodeEnum.OK)
        {
            MessageBox.Show(S.FailConnectPLC);
            return;
        }

        if (!ReadDataFromPLC()) MessageBox.Show(S.ReadFail);
    }

    private void Button3_Click(object _, EventArgs e)
    {
        ErrCodeEnum ok;
        ok = _plc.Comms.CheckPLC(false, false);
        if (ok != ErrCodeEnum.OK)
        {
            MessageBox.Show(S.FailConnectPLC);
            return;
        }
        if (WriteDataToPLC())
        {
            MessageBox.Show(S.WriteSucess);
        }
        else
        {
            MessageBox.Show(S.WriteFailed);
        }
        // Commits the working copies whether or not the write succeeded. WriteDataToPLC has
        // already run SaveData, so no second parse is requested.
        TempDataToPLCData(false);
    }

    /// <summary>
    /// Inverse of WriteChange. tmpD is the register block and tmpB the coil block read by
    /// ReadDataFromPLC. Slots 0 and 5 of the working arrays are not set here.
    /// </summary>
    private void ReadChange(short[] tmpD, bool[] tmpB)
    {
        // Older models hold only ports 1 and 2, interleaved as format words at 0–1, timeouts at
        // 2–3 and slot-1 values at 4–5. From 789 each port has a block of five registers starting
        // at 0, 5 and 10: format at +0, timeout at +1 and slot-1 value at +2.
        if (_plc.VerInfo.FWInfo.CurFWModelNo < 789)
        {
            tmpPLCSerial1[1] = tmpD[4];
            tmpPLCSerial1[2] = tmpD[0];
            tmpPLCSerial1[3] = tmpD[2];

            tmpPLCSerial2[1] = tmpD[5];
            tmpPLCSerial2[2] = tmpD[1];
            tmpPLCSerial2[3] = tmpD[3];
        }
        else
        {
            tmpPLCSerial1[1] = tmpD[2];
            tmpPLCSerial1[2] = tmpD[0];
            tmpPLCSerial1[3] = tmpD[1];

            tmpPLCSerial2[1] = tmpD[7];
            tmpPLCSerial2[2] = tmpD[5];
            tmpPLCSerial2[3] = tmpD[6];

            tmpPLCSerial3[1] = tmpD[12];
            tmpPLCSerial3[2] = tmpD[10];
            tmpPLCSerial3[3] = tmpD[11];
        }

        // Each port's slot 4 comes from its first coil, at coil offsets 0, 6 and 12.
        if (tmpB[0])
        {
            tmpPLCSerial1[4] = 1;
        }
        else
        {
            tmpPLCSerial1[4] = 0;
        }
        if (tmpB[6])
        {
            tmpPLCSerial2[4] = 1;
        }
        else
        {
            tmpPLCSerial2[4] = 0;
        }
        if (tmpB[12])
        {
            tmpPLCSerial3[4] = 1;
        }
        else
        {
            tmpPLCSerial3[4] = 0;
        }

        // From system version 100, bit 0 of every format word is inverted and port 2's mode values
        // 0 and 1 are swapped; other mode values stay. WriteChange applies the same changes, so a
        // write followed by a read gives back the same words.
        if (_plc.VerInfo.FWInfo.CurSysFWVerNo >= 100)
        {
            if (AppHelper.ExtractBits(tmpPLCSerial1[2], 0, 1) == 0)
                tmpPLCSerial1[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial1[2], 1, 0, 1);
            else
                tmpPLCSerial1[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial1[2], 0, 0, 1);

            if (AppHelper.ExtractBits(tmpPLCSerial2[2], 0, 1) == 0)
                tmpPLCSerial2[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial2[2], 1, 0, 1);
            else
                tmpPLCSerial2[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial2[2], 0, 0, 1);

            if (AppHelper.ExtractBits(tmpPLCSerial3[2], 0, 1) == 0)
                tmpPLCSerial3[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial3[2], 1, 0, 1);
            else
                tmpPLCSerial3[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial3[2], 0, 0, 1);

            if (AppHelper.ExtractBits(tmpPLCSerial2[2], 8, 3) == 0)
                tmpPLCSerial2[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial2[2], 1, 8, 3);
            else if (AppHelper.ExtractBits(tmpPLCSerial2[2], 8, 3) == 1)
                tmpPLCSerial2[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial2[2], 0, 8, 3);
        }

        // Models up to 279 take the mode of ports 1 and 2 from the second coil of each port, at
        // offsets 1 and 7, as 1 or 0. This overrides the mode field set above.
        if (_plc.VerInfo.FWInfo.CurFWModelNo <= 279)
        {
            if (tmpB[1])
            {
                tmpPLCSerial1[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial1[2], 1, 8, 3);
            }
            else
            {
                tmpPLCSerial1[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial1[2], 0, 8, 3);
            }
            if (tmpB[7])
            {
                tmpPLCSerial2[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial2[2], 1, 8, 3);
            }
            else
            {
                tmpPLCSerial2[2] = (short)AppHelper.SetBitsFromInt(tmpPLCSerial2[2], 0, 8, 3);
            }
        }
    }

    /// <summary>
    /// Static and side-effect free: works on copies i1–i3, so the adjustments below never reach the
    /// caller's arrays. It returns the register block and one coil array per port.
    /// </summary>
    public static void WriteChange(out short[] tmpD, out bool[] tmpB1, out bool[] tmpB2, out bool[] tmpB3,
        short[] ptmpPLCSerial1, short[] ptmpPLCSerial2, short[] ptmpPLCSerial3,
        PLCFWInfoStruct FWInfo)
    {
        var i1 = new short[ptmpPLCSerial1.Length];
        ptmpPLCSerial1.CopyTo(i1, 0);
        var i2 = new short[ptmpPLCSerial2.Length];
        ptmpPLCSerial2.CopyTo(i2, 0);
        var i3 = new short[ptmpPLCSerial3.Length];
        ptmpPLCSerial3.CopyTo(i3, 0);

        tmpD = new short[6];
        tmpB1 = new bool[2];
        tmpB2 = new bool[2];
        tmpB3 = new bool[2];

        // Second coil: set when the port's mode is 1. It is kept only for models below 280,
        // because the arrays are replaced by one-element ones just below. For port 3 it stays
        // false.
        if (ptmpPLCSerial1[0] == 1)
        {
            tmpB1[1] = true;
        }
        else
        {
            tmpB1[1] = false;
        }
        if (ptmpPLCSerial2[0] == 1)
        {
            tmpB2[1] = true;
        }
        else
        {
            tmpB2[1] = false;
        }
        if (FWInfo.CurFWModelNo >= 280)
        {
            tmpB1 = new bool[1];
            tmpB2 = new bool[1];
            tmpB3 = new bool[1];
        }
        if (ptmpPLCSerial1[4] == 1)
        {
            tmpB1[0] = true;
        }
        else
        {
            tmpB1[0] = false;
        }
        if (ptmpPLCSerial2[4] == 1)
        {
            tmpB2[0] = true;
        }
        else
        {
            tmpB2[0] = false;
        }
        if (ptmpPLCSerial3[4] == 1)
        {
            tmpB3[0] = true;
        }
        else
        {
            tmpB3[0] = false;
        }

        // Older models can't take mode 3 (1:1), so it is written as 0 for ports 1 and 2.
        if (FWInfo.CurFWModelNo < MinFwModelNoFor1To1)
        {
            if (AppHelper.ExtractBits(i1[2], 8, 3) == 3) i1[2] = (short)AppHelper.SetBitsFromInt(i1[2], 0, 8, 3);
            if (AppHelper.ExtractBits(i2[2], 8, 3) == 3) i2[2] = (short)AppHelper.SetBitsFromInt(i2[2], 0, 8, 3);
        }

        // Without the 255 marker on system version 100 or later, port 2's mode is forced to 1,
        // which the swap below then writes as 0.
        if (i2[5] != 255)
        {
            if (FWInfo.CurSysFWVerNo >= 100)
            {
                i2[2] = (short)AppHelper.SetBitsFromInt(i2[2], 1, 8, 3);
            }
        }

        if (FWInfo.CurSysFWVerNo >= 100)
        {
            if (AppHelper.ExtractBits(i1[2], 0, 1) == 0)
                i1[2] = (short)AppHelper.SetBitsFromInt(i1[2], 1, 0, 1);
            else
                i1[2] = (short)AppHelper.SetBitsFromInt(i1[2], 0, 0, 1);

            if (AppHelper.ExtractBits(i2[2], 0, 1) == 0)
                i2[2] = (short)AppHelper.SetBitsFromInt(i2[2], 1, 0, 1);
            else
                i2[2] = (short)AppHelper.SetBitsFromInt(i2[2], 0, 0, 1);

            if (AppHelper.ExtractBits(i3[2], 0, 1) == 0)
                i3[2] = (short)AppHelper.SetBitsFromInt(i3[2], 1, 0, 1);
            else
                i3[2] = (short)AppHelper.SetBitsFromInt(i3[2], 0, 0, 1);

            if (AppHelper.ExtractBits(i2[2], 8, 3) == 0)
                i2[2] = (short)AppHelper.SetBitsFromInt(i2[2], 1, 8, 3);
            else if (AppHelper.ExtractBits(i2[2], 8, 3) == 1)
                i2[2] = (short)AppHelper.SetBitsFromInt(i2[2], 0, 8, 3);
        }

        // Mirrors ReadChange's layout. Below model 789 six registers hold ports 1 and 2 only. From
        // 789 fifteen registers are written, and offsets 3–4, 8–9 and 13–14 stay 0.
        if (FWInfo.CurFWModelNo < 789)
        {
            tmpD[4] = i1[1];
            tmpD[0] = i1[2];
            tmpD[2] = i1[3];
            tmpD[5] = i2[1];
            tmpD[1] = i2[2];
            tmpD[3] = i2[3];
        }
        else
        {
            tmpD = new short[15];

            tmpD[2] = i1[1];
            tmpD[0] = i1[2];
            tmpD[1] = i1[3];

            tmpD[7] = i2[1];
            tmpD[5] = i2[2];
            tmpD[6] = i2[3];

            tmpD[12] = i3[1];
            tmpD[10] = i3[2];
            tmpD[11] = i3[3];
        }
    }

    public bool WriteDataToPLC()
    {
        short[] tmpD;
        bool[] tmpB1;
        bool[] tmpB2;
        bool[] tmpB3;
        var go = ErrCodeEnum.OK;
        // SaveData runs first so that edits to the visible port are included. If it fails, nothing
        // is sent.
        if (!SaveData()) return false;
        WriteChange(out tmpD, out tmpB1, out tmpB2, out tmpB3, tmpPLCSerial1, tmpPLCSerial2, tmpPLCSerial3,
            _plc.VerInfo.FWInfo);
        // Writes the registers, then the coil blocks at 24696 and 24702, then 24708 for models
        // from 789. Each write runs only if the previous one returned OK.
        go = _plc.Comms.WritePLCReg(16544, tmpD.Length, tmpD);
        if (go == ErrCodeEnum.OK) go = _plc.Comms.WritePLCCoil(24696, tmpB1.Length, tmpB1);
        else return false;
        if (go == ErrCodeEnum.OK) go = _plc.Comms.WritePLCCoil(24702, tmpB2.Length, tmpB2);
        else return false;
        if (_plc.VerInfo.FWInfo.CurFWModelNo >= 789)
        {
            if (go == ErrCodeEnum.OK) go = _plc.Comms.WritePLCCoil(24708, tmpB3.Length, tmpB3);
            else return false;
        }
        if (go == ErrCodeEnum.OK) return true;
        return false;
    }

    public bool ReadDataFromPLC()
    {
        // Always reads 15 registers and 18 coils, enough for the largest layout. ReadChange uses
        // only the entries that fit the firmware model. The out arguments replace these arrays.
        var tmpD = new short[15];
        var tmpB = new bool[18];
        if (treeViewPorts.SelectedNode == null) return false;
        ErrCodeEnum ok;
        var i = treeViewPorts.SelectedNode.Index;
        ok = _plc.Comms.ReadPLCReg(16544, tmpD.Length, out tmpD);
        if (ok == ErrCodeEnum.OK) ok = _plc.Comms.ReadPLCCoil(24696, tmpB.Length, out tmpB);
        else return false;
        if (ok == ErrCodeEnum.OK)
        {
            ReadChange(tmpD, tmpB);
            // Rebuilds the mode list for the current model before UpdateCTCtrl selects the read
            // mode in it.
            Init_comboBox6(_plc.VerInfo.FWInfo.CurFWModelNo);
            UpdateCTCtrl(i, tmpPLCSerial1, tmpPLCSerial2, tmpPLCSerial3);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Item values 0–3 equal their list positions, which comboBox6_SelectedIndexChanged relies on.
    /// When 1:1 is unavailable the master entry gets a "+MODBUS" suffix and value 3 has no item.
    /// </summary>
    public void Init_comboBox6(bool rs)
    {
        comboBoxMode.Items.Clear();
        ItemStruct tmpItem;
        if (rs) tmpItem.Name = S.ModusCHGS + S.Master;
        else tmpItem.Name = S.ModusCHGS + S.Master + "+MODBUS";
        tmpItem.Value = 0;
        comboBoxMode.Items.Add(tmpItem);
        tmpItem.Name = S.ModusCHGS + S.Slave;
        tmpItem.Value = 1;
        comboBoxMode.Items.Add(tmpItem);
        tmpItem.Name = S.FX2NSlave;
        tmpItem.Value = 2;
        comboBoxMode.Items.Add(tmpItem);

        if (rs)
        {
            tmpItem.Name = "1:1";
            tmpItem.Value = 3;
            comboBoxMode.Items.Add(tmpItem);
        }
    }

    /// <summary>
    /// 根据固件型号码初始化通信模式下拉栏。
    /// 型号码非 0 且低于 <see cref="MinFwModelNoFor1To1"/> 时不支持 1:1 模式。
    /// </summary>
    /// <param name="fwModelNo">PLC 固件型号码</param>
    public void Init_comboBox6(short fwModelNo)
    {
        // Example: model 781 offers no 1:1 item, while 782 and 0 do.
        var supports1To1 = false;
        if (fwModelNo == 0 || fwModelNo >= MinFwModelNoFor1To1)
        {
            supports1To1 = true;
        }
        Init_comboBox6(supports1To1);
    }

    /// <summary>
    /// Loads the controls from slots 0–4 of port i. With a null array or an index outside 0–2,
    /// defaults are used instead: slot 1 = 1, and Par = 1, which selects 8 data bits with every
    /// other code 0.
    /// </summary>
    private void UpdateCTCtrl(int i, short[] ptmpPLCSerial1, short[] ptmpPLCSerial2, short[] ptmpPLCSerial3)
    {
        short Ch = 0;
        short Baud = 1;
        short Par = 1;
        short time = 0;
        short station = 0;
        switch (i)
        {
            case 0:
                if (ptmpPLCSerial1 != null)
                {
                    Ch = ptmpPLCSerial1[0];
                    Baud = ptmpPLCSerial1[1];
                    Par = ptmpPLCSerial1[2];
                    time = ptmpPLCSerial1[3];
                    station = ptmpPLCSerial1[4];
                }
                break;
            case 1:
                if (ptmpPLCSerial2 != null)
                {
                    Ch = ptmpPLCSerial2[0];
                    Baud = ptmpPLCSerial2[1];
                    Par = ptmpPLCSerial2[2];
                    time = ptmpPLCSerial2[3];
                    station = ptmpPLCSerial2[4];
                }
                break;
            case 2:
                if (ptmpPLCSerial3 != null)
                {
                    Ch = ptmpPLCSerial3[0];
                    Baud = ptmpPLCSerial3[1];
                    Par = ptmpPLCSerial3[2];
                    time = ptmpPLCSerial3[3];
                    station = ptmpPLCSerial3[4];
                }
                break;
        }

        try
        {
            // The spinner allows only 1–1000, and NumericUpDown throws for out-of-range values, so
            // such a value (including 0) shows as 1.
            numericUpDownStation.Value = Baud;
        }
        catch (Exception)
        {
            numericUpDownStation.Value = 1;
            Baud = 1;
        }

        textBoxTimeout.Text = time.ToString();
        AppHelper.SelectComboItem(comboBoxTimeoutMode, station);
        AppHelper.SelectComboItem(comboBoxBaudRate, AppHelper.ExtractBits(Par, 4, 4));
        AppHelper.SelectComboItem(comboBoxParity, AppHelper.ExtractBits(Par, 1, 2));
        AppHelper.SelectComboItem(comboBoxDataBits, AppHelper.ExtractBits(Par, 0, 1));
        AppHelper.SelectComboItem(comboBoxStopBits, AppHelper.ExtractBits(Par, 3, 1));
        AppHelper.SelectComboItem(comboBoxMode, AppHelper.ExtractBits(Par, 8, 3));
        // A mode value with no matching item, such as 3 when 1:1 isn't offered, can leave no
        // selection, so the first mode is chosen.
        if (comboBoxMode.SelectedIndex == -1)
        {
            comboBoxMode.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Positions 0 and 3 correspond to mode values 0 and 3; for these the station field is hidden.
    /// </summary>
    private void comboBox6_SelectedIndexChanged(object _, EventArgs e)
    {
        if (comboBoxMode.SelectedIndex == 0 || comboBoxMode.SelectedIndex == 3)
        {
            labelStation.Visible = false;
            numericUpDownStation.Visible = false;
        }
        else
        {
            labelStation.Visible = true;
            numericUpDownStation.Visible = true;
        }
    }

    /// <summary>
    /// Disposes the designer container's components along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region ---------- designer fields ----------

    private System.ComponentModel.IContainer components = null;
    private TreeView treeViewPorts;
    private GroupBox groupBoxFormat;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;
    private ComboBox comboBoxStopBits;
    private ComboBox comboBoxDataBits;
    private ComboBox comboBoxParity;
    private ComboBox comboBoxBaudRate;
    private GroupBox groupBoxCommMode;
    private Label labelStation;
    private NumericUpDown numericUpDownStation;
    private GroupBox groupBoxTimeout;
    private Label label5;
    private Label label6;
    private TextBox textBoxTimeout;
    private ComboBox comboBoxTimeoutMode;
    private Label label7;
    private Button buttonRead;
    private Button buttonWrite;
    private Button buttonOK;
    private Button buttonClose;
    private ComboBox comboBoxMode;
    private Label labelWarning;
    private GroupBox groupBoxNote;
    private Label labelNote;

    #endregion

    #region ---------- designer code ----------

    /// <summary>
    /// Layout and text come from the form's resources. The handlers are wired by their numbers, not
    /// their captions: buttonRead to Button2_Click, buttonWrite to Button3_Click, buttonOK to
    /// Button1_Click and buttonClose to Button5_Click. The station spinner's 1–1000 range, on which
    /// UpdateCTCtrl's fallback depends, is also set here.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(ConfigSeriaProtForm));
        this.treeViewPorts = new System.Windows.Forms.TreeView();
        this.groupBoxFormat = new System.Windows.Forms.GroupBox();
        this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
        this.comboBoxDataBits = new System.Windows.Forms.ComboBox();
        this.comboBoxParity = new System.Windows.Forms.ComboBox();
        this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.groupBoxCommMode = new System.Windows.Forms.GroupBox();
        this.comboBoxMode = new System.Windows.Forms.ComboBox();
        this.numericUpDownStation = new System.Windows.Forms.NumericUpDown();
        this.labelStation = new System.Windows.Forms.Label();
        this.groupBoxTimeout = new System.Windows.Forms.GroupBox();
        this.comboBoxTimeoutMode = new System.Windows.Forms.ComboBox();
        this.label7 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.textBoxTimeout = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.buttonRead = new System.Windows.Forms.Button();
        this.buttonWrite = new System.Windows.Forms.Button();
        this.buttonOK = new System.Windows.Forms.Button();
        this.buttonClose = new System.Windows.Forms.Button();
        this.labelWarning = new System.Windows.Forms.Label();
        this.groupBoxNote = new System.Windows.Forms.GroupBox();
        this.labelNote = new System.Windows.Forms.Label();
        this.groupBoxFormat.SuspendLayout();
        this.groupBoxCommMode.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStation)).BeginInit();
        this.groupBoxTimeout.SuspendLayout();
        this.groupBoxNote.SuspendLayout();
        this.SuspendLayout();
        // 
        // treeViewPorts
        // 
        resources.ApplyResources(this.treeViewPorts, "VNomCOtJ09");
        this.treeViewPorts.Name = "VNomCOtJ09";
        this.treeViewPorts.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { ((System.Windows.Forms.TreeNode)(resources.GetObject("VNomCOtJ09.Nodes"))), ((System.Windows.Forms.TreeNode)(resources.GetObject("VNomCOtJ09.Nodes1"))), ((System.Windows.Forms.TreeNode)(resources.GetObject("VNomCOtJ09.Nodes2"))) });
        this.treeViewPorts.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPorts_NodeMouseClick);
        // 
        // groupBoxFormat
        // 
        resources.ApplyResources(this.groupBoxFormat, "UjxmsjA4uc");
        this.groupBoxFormat.Controls.Add(this.comboBoxStopBits);
        this.groupBoxFormat.Controls.Add(this.comboBoxDataBits);
        this.groupBoxFormat.Controls.Add(this.comboBoxParity);
        this.groupBoxFormat.Controls.Add(this.comboBoxBaudRate);
        this.groupBoxFormat.Controls.Add(this.label1);
        this.groupBoxFormat.Controls.Add(this.label2);
        this.groupBoxFormat.Controls.Add(this.label3);
        this.groupBoxFormat.Controls.Add(this.label4);
        this.groupBoxFormat.Name = "UjxmsjA4uc";
        this.groupBoxFormat.TabStop = false;
        // 
        // comboBoxStopBits
        // 
        resources.ApplyResources(this.comboBoxStopBits, "FmDmcJVcX2");
        this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxStopBits.FormattingEnabled = true;
        this.comboBoxStopBits.Name = "FmDmcJVcX2";
        // 
        // comboBoxDataBits
        // 
        resources.ApplyResources(this.comboBoxDataBits, "mCVm9JlmbC");
        this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxDataBits.FormattingEnabled = true;
        this.comboBoxDataBits.Name = "mCVm9JlmbC";
        // 
        // comboBoxParity
        // 
        resources.ApplyResources(this.comboBoxParity, "fEAmwiQvnX");
        this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxParity.FormattingEnabled = true;
        this.comboBoxParity.Name = "fEAmwiQvnX";
        // 
        // comboBoxBaudRate
        // 
        resources.ApplyResources(this.comboBoxBaudRate, "pAmmvbiByl");
        this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxBaudRate.FormattingEnabled = true;
        this.comboBoxBaudRate.Name = "pAmmvbiByl";
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "orEmQF7hBS");
        this.label1.Name = "orEmQF7hBS";
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, "LEOm1wpr5g");
        this.label2.Name = "LEOm1wpr5g";
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, "tI8mJRBJM3");
        this.label3.Name = "tI8mJRBJM3";
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, "OhimGkyKXI");
        this.label4.Name = "OhimGkyKXI";
        // 
        // groupBoxCommMode
        // 
        resources.ApplyResources(this.groupBoxCommMode, "hG7mhJ13oi");
        this.groupBoxCommMode.Controls.Add(this.comboBoxMode);
        this.groupBoxCommMode.Controls.Add(this.numericUpDownStation);
        this.groupBoxCommMode.Controls.Add(this.labelStation);
        this.groupBoxCommMode.Name = "hG7mhJ13oi";
        this.groupBoxCommMode.TabStop = false;
        // 
        // comboBoxMode
        // 
        resources.ApplyResources(this.comboBoxMode, "C0PStT957W");
        this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxMode.FormattingEnabled = true;
        this.comboBoxMode.Name = "C0PStT957W";
        this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBox6_SelectedIndexChanged);
        // 
        // numericUpDownStation
        // 
        resources.ApplyResources(this.numericUpDownStation, "IP0mSqvpM5");
        this.numericUpDownStation.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        this.numericUpDownStation.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.numericUpDownStation.Name = "IP0mSqvpM5";
        this.numericUpDownStation.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // labelStation
        // 
        resources.ApplyResources(this.labelStation, "uUqmm62aWw");
        this.labelStation.Name = "uUqmm62aWw";
        // 
        // groupBoxTimeout
        // 
        resources.ApplyResources(this.groupBoxTimeout, "HC0mgTTWK0");
        this.groupBoxTimeout.Controls.Add(this.comboBoxTimeoutMode);
        this.groupBoxTimeout.Controls.Add(this.label7);
        this.groupBoxTimeout.Controls.Add(this.label6);
        this.groupBoxTimeout.Controls.Add(this.textBoxTimeout);
        this.groupBoxTimeout.Controls.Add(this.label5);
        this.groupBoxTimeout.Name = "HC0mgTTWK0";
        this.groupBoxTimeout.TabStop = false;
        // 
        // comboBoxTimeoutMode
        // 
        resources.ApplyResources(this.comboBoxTimeoutMode, "fxXm5aVVEY");
        this.comboBoxTimeoutMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxTimeoutMode.FormattingEnabled = true;
        this.comboBoxTimeoutMode.Name = "fxXm5aVVEY";
        // 
        // label7
        // 
        resources.ApplyResources(this.label7, "NSTmZogHrJ");
        this.label7.Name = "NSTmZogHrJ";
        // 
        // label6
        // 
        resources.ApplyResources(this.label6, "uqEmWG4ifk");
        this.label6.Name = "uqEmWG4ifk";
        // 
        // textBoxTimeout
        // 
        resources.ApplyResources(this.textBoxTimeout, "tmimHq2she");
        this.textBoxTimeout.Name = "tmimHq2she";
        // 
        // label5
        // 
        resources.ApplyResources(this.label5, "qC2mlo5D9O");
        this.label5.Name = "qC2mlo5D9O";
        // 
        // buttonRead
        // 
        resources.ApplyResources(this.buttonRead, "SpMmzLCVea");
        this.buttonRead.Name = "SpMmzLCVea";
        this.buttonRead.UseVisualStyleBackColor = true;
        this.buttonRead.Click += new System.EventHandler(this.Button2_Click);
        // 
        // buttonWrite
        // 
        resources.ApplyResources(this.buttonWrite, "vxoSKH98R1");
        this.buttonWrite.Name = "vxoSKH98R1";
        this.buttonWrite.UseVisualStyleBackColor = true;
        this.buttonWrite.Click += new System.EventHandler(this.Button3_Click);
        // 
        // buttonOK
        // 
        resources.ApplyResources(this.buttonOK, "pExSMWWkoI");
        this.buttonOK.Name = "pExSMWWkoI";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(this.Button1_Click);
        // 
        // buttonClose
        // 
        resources.ApplyResources(this.buttonClose, "sCQSYxtbRt");
        this.buttonClose.Name = "sCQSYxtbRt";
        this.buttonClose.UseVisualStyleBackColor = true;
        this.buttonClose.Click += new System.EventHandler(this.Button5_Click);
        // 
        // labelWarning
        // 
        resources.ApplyResources(this.labelWarning, "z6hSVJ17Bw");
        this.labelWarning.ForeColor = System.Drawing.Color.Red;
        this.labelWarning.Name = "z6hSVJ17Bw";
        // 
        // groupBoxNote
        // 
        resources.ApplyResources(this.groupBoxNote, "oTsS89Oq2i");
        this.groupBoxNote.Controls.Add(this.labelNote);
        this.groupBoxNote.Controls.Add(this.labelWarning);
        this.groupBoxNote.Name = "oTsS89Oq2i";
        this.groupBoxNote.TabStop = false;
        // 
        // labelNote
        // 
        resources.ApplyResources(this.labelNote, "c3fSpLOHtx");
        this.labelNote.Name = "c3fSpLOHtx";
        // 
        // ConfigSeriaProtForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.groupBoxNote);
        this.Controls.Add(this.buttonClose);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.buttonWrite);
        this.Controls.Add(this.buttonRead);
        this.Controls.Add(this.groupBoxTimeout);
        this.Controls.Add(this.groupBoxCommMode);
        this.Controls.Add(this.groupBoxFormat);
        this.Controls.Add(this.treeViewPorts);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ConfigSeriaProtForm";
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(this.ConfigSeriaProtForm_Load);
        this.Leave += new System.EventHandler(this.ConfigSeriaProtForm_Leave);
        this.groupBoxFormat.ResumeLayout(false);
        this.groupBoxFormat.PerformLayout();
        this.groupBoxCommMode.ResumeLayout(false);
        this.groupBoxCommMode.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStation)).EndInit();
        this.groupBoxTimeout.ResumeLayout(false);
        this.groupBoxTimeout.PerformLayout();
        this.groupBoxNote.ResumeLayout(false);
        this.groupBoxNote.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
