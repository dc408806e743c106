/*
 * Holds one button per HART command number and the methods that run those commands against the
 * device held by main.deviceData. Add_Command_Button creates the buttons, and a button's tag
 * string picks both its hover tooltip and the command method run on click. Each command method
 * builds its request bytes, sends them through HART_CMD_Transmitt, and in most cases decodes
 * InData only when the reply is done with Status1 zero, then passes Status2 to
 * main.UpdateDeviceStatus through main.Invoke. Floats and multi-byte numbers go out and come back
 * most significant byte first, by reversing BitConverter's byte order. Values to write come from
 * generic_device_params, and echoed or read replies are stored back there, so every command shares
 * that one parameter object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HART_viewer.commands_HART;

namespace HART_viewer
{
	public partial class Command_form : WeifenLuo.WinFormsUI.Docking.DockContent
	{

		/// <summary>
		/// Owner form; every command goes through main.deviceData.HART_CMD_Transmitt, and results
		/// are shown through main.UpdateDeviceStatus and main.f_device_base_cmd.
		/// </summary>
		MainForm main;
		/// <summary>
		/// A single ToolTip serves all the command buttons; SetToolTip keeps a separate text for
		/// each control it is given.
		/// </summary>
		ToolTip tooltip1;
		// Set while the loop current is fixed by CMD_40 of this program.
		bool Current_fixed;

		/// <summary>
		/// InitializeComponent must run first so that flowLayoutPanel1 exists before
		/// Add_Command_Button puts buttons into it.
		/// </summary>
		public Command_form(MainForm Main)
		{
			InitializeComponent();
			main = Main;
			tooltip1 = new ToolTip();
			
		}

        public void Add_Command_Button(int Cmd_index)
        {
            // Buttons are created at run time, one per call; calling twice with the same index
            // adds two buttons that behave the same.
            Button Command_button = new Button();
            Command_button.Text = "CMD_" + Cmd_index.ToString();
            // The tag holds only the number as a string, for example "40", and both handlers
            // switch on that exact text. The label's "CMD_" prefix plays no part in dispatch.
            Command_button.Tag = Cmd_index.ToString();
            Command_button.Click += new EventHandler(Command_button_handler);
            // The tooltip is set on mouse movement rather than once at creation, so a button's
            // text is set the first time the pointer moves over it.
            Command_button.MouseMove += new MouseEventHandler(Move_Mouse_Button_handler);
            flowLayoutPanel1.Controls.Add(Command_button);
        }
        /// <summary>
        /// Sets a fixed description for the hovered button's command number. Tags with no case
        /// here, such as 40, 41 and 42, never get a tooltip text.
        /// </summary>
        private void Move_Mouse_Button_handler(object sender, MouseEventArgs e)
        {
            // The cast assumes the sender is a Button. Only buttons created in Add_Command_Button
            // subscribe to this handler.
            Button control = (Button)sender;
            switch (control.Tag.ToString())
            {
                case "0":
                    {
                        tooltip1.SetToolTip(control, "Чтение ID");
                        break;
                    }
                case "1":
                    {
                        tooltip1.SetToolTip(control, "Чтение PV и сброс флага ColdStart");
                        break;
                    }
                case "2":
                    {
                        tooltip1.SetToolTip(control, "Чтение тока и процент диапазона");
                        break;
                    }
                case "3":
                    {
                        tooltip1.SetToolTip(control, "Чтение динамических переменных и тока");
                        break;
                    }
                case "6":
                    {
                        tooltip1.SetToolTip(control, "Запись адреса опроса");
                        break;
                    }
                case "7":
                    {
                        tooltip1.SetToolTip(control, "Чтение адреса опроса");
                        break;
                    }
                case "8":
                    {
                        tooltip1.SetToolTip(control, "Чтение классов динамических переменных");
                        break;
                    }
                case "9":
                    {
                        tooltip1.SetToolTip(control, "Чтение переменных устройства со статусом");
                        break;
                    }
                case "12":
                    {
                        tooltip1.SetToolTip(control, "Чтение сообщения");
                        break;
                    }
                case "13":
                    {
                        tooltip1.SetToolTip(control, "Чтение тега, описания и даты");
                        break;
                    }
                case "14":
                    {
                        tooltip1.SetToolTip(control, "Чтение информации о преобразователе PV");
                        break;
                    }
                case "15":
                    {
                        tooltip1.SetToolTip(control, "Чтение информации о приборе");
                        break;
                    }
                case "16":
                    {
                        tooltip1.SetToolTip(control, "Чтение сборочного номера");
                        break;
                    }
            }
        }
        /// <summary>
        /// 0, 1, 2, 3, 12, 13, 14, 15, 16, 40, 41 and 42 start a command. Buttons for 6, 7, 8 and 9
        /// show a tooltip but do nothing when clicked.
        /// </summary>
        private void Command_button_handler(object sender, EventArgs e)
        {
            Button control = (Button)sender;
            // The command runs on the UI thread inside the click handler, so the handler returns
            // only after HART_CMD_Transmitt has returned and the reply has been decoded.
            switch (control.Tag.ToString())
            {
                case "0":
                    {
                        Command_0_Read_ID();
                        break;
                    }
                case "1":
                    {
                        Command_1_Read_PV();
                        break;
                    }

                case "2":
                    {
                        Command_2_Read_Current_and_Percent();
                        break;
                    }
                case "3":
                    {
                        Command_3_ReadDynamicVar_and_Current();
                        break;
                    }
                case "40":
                    {
                        // Both CMD_40 buttons carry this tag: the first press fixes the loop
                        // current at the last value read, the next sends 0 and leaves the mode.
                        float current = Current_fixed ? 0 : main.deviceData.generic_device_params.Current;
                        // Command_40 returns -1 both when the reply fails and when decoding it
                        // throws, so the mode flag changes only when the device answered. Example:
                        // after CMD_2 has stored Current = 12.0, the first press sends 12.0, and
                        // the next press, if that one succeeded, sends 0.
                        if (Command_40_Set_FIXED_CurrentLoop(current) != -1)
                        {
                            Current_fixed = !Current_fixed;
                        }
                        break;
                    }
                case "41":
                    {
                        Command_41_Self_Test();
                        break;
                    }
                case "42":
                    {
                        Command_42_Device_Reset();
                        break;
                    }
                case "12":
                    {
                        Command_12_ReadMessage();
                        break;
                    }
                case "13":
                    {
                        Command_13_ReadTagDescrDate();
                        break;
                    }
                case "14":
                    {
                        Command_14_ReadSensorInfo();
                        break;
                    }
                case "15":
                    {
                        Command_15_ReadDeviceInfo();
                        break;
                    }
                case "16":
                    {
                        Command_16_ReadAssemblyNum();
                        break;
                    }
            }
        }
        /// <summary>
        /// Reads the device's dynamic variable assignments. On a good reply, bytes 0 to 3 become
        /// the PV, SV, TV and QV indices, and then the variable list form is refreshed.
        /// </summary>
        public void Command_50_Read_Dynamic_Var_Assigments()
        {
            // The request carries no data bytes; the command number alone is the request.
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(50, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                main.deviceData.generic_device_params.PV_index = indata.InData[0];
                main.deviceData.generic_device_params.SV_index = indata.InData[1];
                main.deviceData.generic_device_params.TV_index = indata.InData[2];
                main.deviceData.generic_device_params.QV_index = indata.InData[3];
                // Control.Invoke runs the delegate on the UI thread and waits for it, so the
                // status and list update work whether the caller is a worker thread or a click
                // handler already on the UI thread.
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                    main.f_device_base_cmd.VarListUpdate();
                }
                ));

            }
        }
        /// <summary>
        /// Writes the four stored indices in PV, SV, TV, QV order, then replaces them with the
        /// values the device echoes back, so the stored indices reflect what the device accepted.
        /// </summary>
        public void Command_51_Write_Dynamic_Var_Assigments()
        {
            byte[] Data = new byte[4];
            Data[0] = main.deviceData.generic_device_params.PV_index;
            Data[1] = main.deviceData.generic_device_params.SV_index;
            Data[2] = main.deviceData.generic_device_params.TV_index;
            Data[3] = main.deviceData.generic_device_params.QV_index;
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(51, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // The reply uses the request layout, with one index byte per variable in the same
                // order.
                main.deviceData.generic_device_params.PV_index = indata.InData[0];
                main.deviceData.generic_device_params.SV_index = indata.InData[1];
                main.deviceData.generic_device_params.TV_index = indata.InData[2];
                main.deviceData.generic_device_params.QV_index = indata.InData[3];
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                    main.f_device_base_cmd.VarListUpdate();
                }
                ));

            }
        }
        /// <summary>
        /// Sends a fixed loop current and returns the value the device reports, or -1 when the
        /// reply is not done, Status1 is nonzero, or the reply is too short to decode.
        /// </summary>
        public float Command_40_Set_FIXED_CurrentLoop(float current)
        {
            float i_Current = -1;
            byte[] Data = new byte[4];
            byte[] B_current = BitConverter.GetBytes(current);
            // On a little-endian host, reversing GetBytes sends the most significant byte first.
            // Example: 4.0f is 0x40800000, GetBytes gives 00 00 80 40, and Data becomes 40 80 00
            // 00.
            Data[0] = B_current[3];
            Data[1] = B_current[2];
            Data[2] = B_current[1];
            Data[3] = B_current[0];
            // The command number comes from the code_Command enumeration rather than a literal.
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(code_Command.Start_DAC_fixation, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // A reply shorter than four data bytes makes the InData indexing throw. The empty
                // catch swallows that, and the method returns -1.
                try
                {
                    byte[] B_Current = new byte[4];
                    B_Current[3] = indata.InData[0];
                    B_Current[2] = indata.InData[1];
                    B_Current[1] = indata.InData[2];
                    B_Current[0] = indata.InData[3];
                    i_Current = BitConverter.ToSingle(B_Current, 0);
                }
                catch { }
            }
            // Unlike most commands here, the status update runs after every transmission,
            // including failed ones, using whatever Status2 the reply carries.
            this.main.Invoke(new EventHandler(delegate
            {
                main.UpdateDeviceStatus(indata.Status2);
            }
              ));

            return i_Current;
        }
        /// <summary>
        /// Same request and reply encoding as Command_40, sent as command 45. The caller gets -1
        /// when the reply fails or cannot be decoded.
        /// </summary>
        public float Command_45_Trim_LoopCurrent_Zero(float current)
        {
            float I_Current = -1;
            byte[] Data = new byte[4];
            byte[] B_current = BitConverter.GetBytes(current);
            Data[0] = B_current[3];
            Data[1] = B_current[2];
            Data[2] = B_current[1];
            Data[3] = B_current[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(45, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                try
                {
                    byte[] B_Current = new byte[4];

                    B_Current[3] = indata.InData[0];
                    B_Current[2] = indata.InData[1];
                    B_Current[1] = indata.InData[2];
                    B_Current[0] = indata.InData[3];

                    I_Current = BitConverter.ToSingle(B_Current, 0);

                }
                catch { }
            }
            this.main.Invoke(new EventHandler(delegate
            {
                main.UpdateDeviceStatus(indata.Status2);
            }
              ));

            return I_Current;
        }
        /// <summary>
        /// Same request and reply encoding as Command_40, sent as command 46. The method returns -1
        /// on a failed or too-short reply, and the status update always runs.
        /// </summary>
        public float Command_46_Trim_LoopCurrent_Gain(float current)
        {
            float I_Current = -1;
            byte[] Data = new byte[4];
            byte[] B_current = BitConverter.GetBytes(current);
            Data[0] = B_current[3];
            Data[1] = B_current[2];
            Data[2] = B_current[1];
            Data[3] = B_current[0];

            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(46, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                try
                {
                    byte[] B_Current = new byte[4];
                    B_Current[3] = indata.InData[0];
                    B_Current[2] = indata.InData[1];
                    B_Current[1] = indata.InData[2];
                    B_Current[0] = indata.InData[3];
                    I_Current = BitConverter.ToSingle(B_Current, 0);
                }
                catch { }
            }
            this.main.Invoke(new EventHandler(delegate
            {
                main.UpdateDeviceStatus(indata.Status2);
            }
              ));

            return I_Current;
        }
        /// <summary>
        /// Only the low three bytes of MSA_status are sent, least significant first, without the
        /// reversal used for floats. Example: 0x00123456 is sent as 56 34 12, and the top byte is
        /// dropped.
        /// </summary>
        public UInt32 Command_48_Read_Additional_Device_Status(UInt32 MSA_status)
        {
            UInt32 Add_status = 0;
            byte[] Data = new byte[3];
            byte[] B_status = BitConverter.GetBytes(MSA_status);
            Data[0] = B_status[0];
            Data[1] = B_status[1];
            Data[2] = B_status[2];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(48, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                try
                {
                    byte[] B_Data = new byte[4];
                    // Reply bytes 0 to 2 are read back in the same little-endian order, with a
                    // zero top byte. A short reply throws into the empty catch and leaves the
                    // result at 0.
                    B_Data[0] = indata.InData[0];
                    B_Data[1] = indata.InData[1];
                    B_Data[2] = indata.InData[2];
                    B_Data[3] = 0;
                    Add_status = BitConverter.ToUInt32(B_Data, 0);
                }
                catch { }
                // The status is shown only on a good reply. On failure the method just returns 0,
                // which the caller cannot tell apart from a status of zero.
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
            
            return Add_status;
        }
        /// <summary>
        /// Sends PV_Dempfing as a big-endian float and, on a good reply, stores the float the
        /// device echoes back in place of the value that was sent.
        /// </summary>
        public void Command_34_Write_DUMPING_VALUE()
        {
            byte[] Data = new byte[4];
            byte[] B_Data = BitConverter.GetBytes(main.deviceData.generic_device_params.PV_Dempfing);
            Data[0] = B_Data[3];
            Data[1] = B_Data[2];
            Data[2] = B_Data[1];
            Data[3] = B_Data[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(34, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0)) 
            {
                byte[] b_data = new byte[4];
                b_data[3] = indata.InData[0];
                b_data[2] = indata.InData[1];
                b_data[1] = indata.InData[2];
                b_data[0] = indata.InData[3];
                main.deviceData.generic_device_params.PV_Dempfing = BitConverter.ToSingle(b_data,0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Writes the PV range as 9 bytes: the unit code, then the upper range value and then the
        /// lower, each as a big-endian float.
        /// </summary>
        public void Command_35_Write_PV_RANGE_VALUE()
        {
            byte[] Data = new byte[9];
            Data[0] = main.deviceData.generic_device_params.PVunitsRange;
            byte[] B_Data = BitConverter.GetBytes(main.deviceData.generic_device_params.PV_UpperRange);
            Data[1] = B_Data[3];
            Data[2] = B_Data[2];
            Data[3] = B_Data[1];
            Data[4] = B_Data[0];
            B_Data = BitConverter.GetBytes(main.deviceData.generic_device_params.PV_LowerRange);
            Data[5] = B_Data[3];
            Data[6] = B_Data[2];
            Data[7] = B_Data[1];
            Data[8] = B_Data[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(35, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // The reply has the same 9-byte layout. All three stored values are replaced by
                // the echoed ones, so a device that adjusts a value overrides the local setting.
                main.deviceData.generic_device_params.PVunitsRange = indata.InData[0];
                byte[] b_data = new byte[4];
                b_data[3] = indata.InData[1];
                b_data[2] = indata.InData[2];
                b_data[1] = indata.InData[3];
                b_data[0] = indata.InData[4];
                main.deviceData.generic_device_params.PV_UpperRange = BitConverter.ToSingle(b_data, 0);
                b_data[3] = indata.InData[5];
                b_data[2] = indata.InData[6];
                b_data[1] = indata.InData[7];
                b_data[0] = indata.InData[8];
                main.deviceData.generic_device_params.PV_LowerRange = BitConverter.ToSingle(b_data, 0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Sends command 36 with no data. The reply is neither checked nor shown.
        /// </summary>
        public void Command_36_Set_PV_Upper_Range()
        {
            byte[] Data = new byte[0];
            main.deviceData.HART_CMD_Transmitt(36, Data);

        }
        /// <summary>
        /// Sends command 37 with no data. As with Command_36, the result is discarded and no status
        /// update follows.
        /// </summary>
        public void Command_37_Set_PV_Lower_Range()
        {
            byte[] Data = new byte[0];
            main.deviceData.HART_CMD_Transmitt(37, Data);
        }
        /// <summary>
        /// A two-step exchange: first it sends two zero bytes, and on a good reply it sends command
        /// 38 again carrying the two bytes the device returned. The second reply is assigned but
        /// not examined.
        /// </summary>
        public void Command_38_ResetConfigurationFlag()
        {
            byte[] Data = new byte[2];
            Data[0] = 0;
            Data[1] = 0;
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(38, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // Data is reused for the second request, so its zero contents are overwritten by
                // reply bytes 0 and 1.
                Data[0] = indata.InData[0];
                Data[1] = indata.InData[1];
                indata = main.deviceData.HART_CMD_Transmitt(38, Data);
            }

        }
        /// <summary>
        /// Writes tag, description and date as one 21-byte request and, on a good reply, stores the
        /// device's echoed values back into generic_device_params.
        /// </summary>
        public void Command_18_Write_TAG_DESCR_DATE()
        {
            // Tag and description are upper-cased before CodingString packs them, so lowercase
            // input is written, and later read back, in capitals.
            byte[] B_Tag1 = main.deviceData.hart.CodingString(main.deviceData.generic_device_params.TAG.ToUpper());
            byte[] B_Desr1 = main.deviceData.hart.CodingString(main.deviceData.generic_device_params.DESCRIPTION.ToUpper());
            // These preset bytes fill whatever part of the 6-byte tag and 12-byte description
            // fields the encoded text does not reach.
            byte[] B_Tag = new byte[6] { 0x82, 0x08, 0x20, 0x82, 0x08, 0x20 };
            byte[] B_Desc = new byte[12] { 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20 };
            // Shorter encodings are copied whole over the preset bytes. Longer ones are cut to the
            // field size. Example: an 8-byte encoded tag keeps only its first 6 bytes.
            if (B_Tag1.Length < B_Tag.Length)
            {
                for (int i = 0; i < B_Tag1.Length; i++)
                {
                    B_Tag[i] = B_Tag1[i];
                }
            }
            else
            {
                for (int i = 0; i < B_Tag.Length; i++)
                {
                    B_Tag[i] = B_Tag1[i];
                }
            }
            if (B_Desr1.Length < B_Desc.Length)
            {
                for (int i = 0; i < B_Desr1.Length; i++)
                {
                    B_Desc[i] = B_Desr1[i];
                }
            }
            else
            {
                for (int i = 0; i < B_Desc.Length; i++)
                {
                    B_Desc[i] = B_Desr1[i];
                }
            }
           
            // Layout: bytes 0 to 5 are the tag, 6 to 17 the description, and 18 to 20 the day,
            // month and year.
            byte[] Data = new byte[21];
            for (int i = 0; i < 6; i++)
            {
                Data[i] = B_Tag[i];
            }
            for (int i = 0; i < 12; i++)
            {
                Data[i + 6] = B_Desc[i];
            }
            Data[18] = (byte)main.deviceData.generic_device_params.date.Day;
            Data[19] = (byte)main.deviceData.generic_device_params.date.Month;
            // The year is stored as an offset from 1900: 2024 - 2000 + 100 gives 124. The byte
            // cast keeps only the low 8 bits, so years past 2155 wrap around.
            Data[20] = (byte)(main.deviceData.generic_device_params.date.Year - 2000+100 );
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(18, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                
                byte[] B_Tag_indata = new byte[6];
               
                for (int i = 0; i < 6; i++)
                {
                    B_Tag_indata[i] = indata.InData[i];
                }
                byte[] B_Desk_indata = new byte[12];
                for (int i = 0; i < 12; i++)
                {
                    B_Desk_indata[i] = indata.InData[i + 6];
                }
                byte[] B_Date_indata = new byte[3];
                for (int i = 0; i < 3; i++)
                {
                    B_Date_indata[i] = indata.InData[i + 18];
                }
                // The reply date is read back with the same 1900 offset. This call has no
                // fallback, so an invalid date such as day 0 throws out of the method before TAG,
                // DESCRIPTION and date are stored.
                DateTime data = new DateTime(B_Date_indata[2] + 1900, B_Date_indata[1], B_Date_indata[0]);
                main.deviceData.generic_device_params.TAG = main.deviceData.hart.DecodeString(B_Tag_indata);
                main.deviceData.generic_device_params.DESCRIPTION = main.deviceData.hart.DecodeString(B_Desk_indata);
                main.deviceData.generic_device_params.date = data;
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Writes AssemblyNumber as three bytes and, on a good reply, stores the number the device
        /// echoes back.
        /// </summary>
        public void Command_19_Write_AssemblyNum()
        {
            byte[] Data = new byte[3];

            byte[] assemblyNum = BitConverter.GetBytes(main.deviceData.generic_device_params.AssemblyNumber);
            // Only the low 24 bits are sent, most significant first. Example: 0x012345 goes out as
            // 01 23 45, and any bits above bit 23 are dropped.
            Data[2] = assemblyNum[0];
            Data[1] = assemblyNum[1];
            Data[0] = assemblyNum[2];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(19, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                try
                {
                    byte[] b = new byte[4];
                    // The three reply bytes are rebuilt into a UInt32 with a zero top byte. A
                    // reply that is too short throws into the empty catch and leaves
                    // AssemblyNumber unchanged, but the status still updates.
                    b[3] = 0x00;
                    b[2] = indata.InData[0];
                    b[1] = indata.InData[1];
                    b[0] = indata.InData[2];
                    main.deviceData.generic_device_params.AssemblyNumber = BitConverter.ToUInt32(b, 0);
                }
                catch { }
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));

            }

        }
        /// <summary>
        /// Writes MESSAGE as a 24-byte field built like the tag field of Command_18: preset bytes,
        /// overwritten by the encoded text, which is cut at 24 bytes.
        /// </summary>
        public void Command_17_Write_Message()
        {
            byte[] B_Message = new byte[24] { 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20, 0x82, 0x08, 0x20 };
            // Unlike Command_18, the text is not upper-cased before encoding.
            byte[] B_message = main.deviceData.hart.CodingString(main.deviceData.generic_device_params.MESSAGE);
            if (B_message.Length < B_Message.Length)
            {
                for (int i = 0; i < B_message.Length; i++)
                {
                    B_Message[i] = B_message[i];
                }
            }
            else
            {
                for (int i = 0; i < B_Message.Length; i++)
                {
                    B_Message[i] = B_message[i];
                }
            }
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(17, B_Message);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // The whole reply data, not a fixed 24-byte slice, is decoded into MESSAGE.
                main.deviceData.generic_device_params.MESSAGE = main.deviceData.hart.DecodeString(indata.InData);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Reads the assembly number as a 24-bit big-endian value from reply bytes 0 to 2.
        /// </summary>
        public void Command_16_ReadAssemblyNum()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(16, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // Example: reply bytes 01 23 45 become B_indata 45 23 01 00, which ToUInt32 reads
                // as 0x012345.
                byte[] B_indata = new byte[4];
                B_indata[3] = 0x00;
                B_indata[2] = indata.InData[0];
                B_indata[1] = indata.InData[1];
                B_indata[0] = indata.InData[2];
                main.deviceData.generic_device_params.AssemblyNumber = BitConverter.ToUInt32(B_indata, 0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }

        }
        /// <summary>
        /// Reads device information. The parts kept are the alarm code from byte 0, the range unit
        /// from byte 2, and three big-endian floats from bytes 3 to 14.
        /// </summary>
        public void Command_15_ReadDeviceInfo()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(15, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] b = new byte[4];
                // Reply byte 1 is skipped. Bytes 3 to 6 are the upper range, 7 to 10 the lower
                // range and 11 to 14 the damping value, all going into the same fields that
                // Command_34 and Command_35 write.
                main.deviceData.generic_device_params.AlarmCode = indata.InData[0];
                main.deviceData.generic_device_params.PVunitsRange = indata.InData[2];
                b[3] = indata.InData[3];
                b[2] = indata.InData[4];
                b[1] = indata.InData[5];
                b[0] = indata.InData[6];
                main.deviceData.generic_device_params.PV_UpperRange = BitConverter.ToSingle(b, 0);
                b[3] = indata.InData[7];
                b[2] = indata.InData[8];
                b[1] = indata.InData[9];
                b[0] = indata.InData[10];
                main.deviceData.generic_device_params.PV_LowerRange = BitConverter.ToSingle(b, 0);
                b[3] = indata.InData[11];
                b[2] = indata.InData[12];
                b[1] = indata.InData[13];
                b[0] = indata.InData[14];
                main.deviceData.generic_device_params.PV_Dempfing = BitConverter.ToSingle(b, 0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Reads sensor information into SerialNumber, the limit unit, the upper and lower limits
        /// and the minimum damping value.
        /// </summary>
        public void Command_14_ReadSensorInfo()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(14, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] b = new byte[4];
                // Bytes 0 to 2 form a 24-bit big-endian serial number. This overwrites the
                // SerialNumber that Command_0 derives from the device ID bytes.
                b[3] = 0x00;
                b[2] = indata.InData[0];
                b[1] = indata.InData[1];
                b[0] = indata.InData[2];
                main.deviceData.generic_device_params.SerialNumber = BitConverter.ToUInt32(b, 0);
                main.deviceData.generic_device_params.PVunits_Limit = indata.InData[3];
                // Then come three big-endian floats at bytes 4 to 7, 8 to 11 and 12 to 15, after
                // the unit byte at index 3.
                b[3] = indata.InData[4];
                b[2] = indata.InData[5];
                b[1] = indata.InData[6];
                b[0] = indata.InData[7];
                main.deviceData.generic_device_params.PV_UpperLimit = BitConverter.ToSingle(b, 0);
                b[3] = indata.InData[8];
                b[2] = indata.InData[9];
                b[1] = indata.InData[10];
                b[0] = indata.InData[11];
                main.deviceData.generic_device_params.PV_LowerLimit = BitConverter.ToSingle(b, 0);
                b[3] = indata.InData[12];
                b[2] = indata.InData[13];
                b[1] = indata.InData[14];
                b[0] = indata.InData[15];
                main.deviceData.generic_device_params.PV_MinimalDempfLimit = BitConverter.ToSingle(b, 0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));

            }
        }
        /// <summary>
        /// Reads tag, description and date using the same 21-byte layout that Command_18 writes.
        /// </summary>
        public void Command_13_ReadTagDescrDate()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(13, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] B_Tag_indata = new byte[6];

                for (int i = 0; i < 6; i++)
                {
                    B_Tag_indata[i] = indata.InData[i];
                }
                byte[] B_Desk_indata = new byte[12];
                for (int i = 0; i < 12; i++)
                {
                    B_Desk_indata[i] = indata.InData[i + 6];
                }
                byte[] B_Date_indata = new byte[3];
                for (int i = 0; i < 3; i++)
                {
                    B_Date_indata[i] = indata.InData[i + 18];
                }
                DateTime data;
                // Reply date bytes are day, month and years since 1900. If they do not form a
                // valid date, for example month 13, the date falls back to 1 January 1900, so TAG
                // and DESCRIPTION are still stored.
                try
                {
                    data = new DateTime(B_Date_indata[2] + 1900, B_Date_indata[1], B_Date_indata[0]);
                }
                catch
                {
                    data = new DateTime(1900, 1, 1);
                }

                main.deviceData.generic_device_params.TAG = main.deviceData.hart.DecodeString(B_Tag_indata);
                main.deviceData.generic_device_params.DESCRIPTION = main.deviceData.hart.DecodeString(B_Desk_indata);
                main.deviceData.generic_device_params.date = data;
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Reads the 24-byte message field and decodes it with DecodeString. A reply shorter than
        /// 24 bytes throws from the copy loop.
        /// </summary>
        public void Command_12_ReadMessage()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(12, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] B_Message = new byte[24];
                for (int i = 0; i < 24; i++)
                {
                    B_Message[i] = indata.InData[i];
                }
                main.deviceData.generic_device_params.MESSAGE = main.deviceData.hart.DecodeString(B_Message);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));

            }
        }
        /// <summary>
        /// Writes the single AlarmCode byte and stores the device's echoed byte. No status update
        /// is shown for this command.
        /// </summary>
        public void Command_100_Write_PV_ALARMCODE()
        {
            byte[] Data = new byte[1];
            Data[0] = main.deviceData.generic_device_params.AlarmCode;
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(100, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                try
                {
                    main.deviceData.generic_device_params.AlarmCode = indata.InData[0];
                }
                catch { }

            }
        }
        /// <summary>
        /// Writes LONG_TAG as a 32-byte Latin-1 field and, on a good reply, stores the device's
        /// echoed text.
        /// </summary>
        public void Command_22_Write_LongTag()
        {
            byte[] Data = new byte[32];
            System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding("ISO-8859-1");
            // Appending a long run of spaces makes sure at least 32 bytes exist. Text is
            // space-padded, and anything past 32 characters is cut off; Latin-1 gives exactly one
            // byte per character.
            byte[] B_LongTag = latin1.GetBytes(main.deviceData.generic_device_params.LONG_TAG + "                                                                       ");
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = B_LongTag[i];
            }
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(22, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                try
                {
                    // The echoed bytes are decoded in full, so trailing padding spaces remain part
                    // of the stored LONG_TAG.
                    main.deviceData.generic_device_params.LONG_TAG = latin1.GetString(indata.InData);
                }
                catch { }

            }
            this.main.Invoke(new EventHandler(delegate
            {
            }
              ));
        }
        /// <summary>
        /// Reads the long tag and decodes every reply data byte as Latin-1 text, padding included.
        /// </summary>
        public void Command_20_ReadLongTag()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(20, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding("ISO-8859-1");
                main.deviceData.generic_device_params.LONG_TAG = latin1.GetString(indata.InData);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Reads the device identity. It fills both generic_device_params and the addressing fields
        /// in hart.HartSettings that later commands depend on.
        /// </summary>
        public void Command_0_Read_ID()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(code_Command.Read_unique_identifier, Data);
            // This command checks reply length instead of Status1, so identity is taken from any
            // completed reply with at least 12 data bytes.
            if ((indata.isDone == true) && (indata.InData.Length >= 12))
            {

                // Device type joins bytes 1 and 2, high byte first. Example: 0x26 and 0x05 give
                // 0x2605. The same two bytes are also stored separately as Manufacturer_code and
                // Device_type.
                main.deviceData.generic_device_params.DeviceType = (ushort)(((indata.InData[1] << 8) & 0xFF00) | indata.InData[2]);
                main.deviceData.generic_device_params.Software_Vers = indata.InData[6];
                // The revision level is the top five bits of byte 7. Example: 0x50 shifted right
                // by 3 gives 10.
                main.deviceData.generic_device_params.Hardware_Vers = (byte)(indata.InData[7] >> 3);
                main.deviceData.hart.HartSettings.Manufacturer_code = indata.InData[1];
                main.deviceData.hart.HartSettings.Device_type = indata.InData[2];
                main.deviceData.hart.HartSettings.HART_Software_version = indata.InData[6];
                main.deviceData.hart.HartSettings.HART_Device_Revision_Level = indata.InData[7] >> 3;
                main.deviceData.hart.HartSettings.Device_ID2 = indata.InData[9];
                main.deviceData.hart.HartSettings.Device_ID1 = indata.InData[10];
                main.deviceData.hart.HartSettings.Device_ID0 = indata.InData[11];
                // The serial number is the 24-bit device ID, bytes 9, 10 and 11 taken high first.
                // Example: 01 02 03 give 0x010203, which is 66051.
                main.deviceData.generic_device_params.SerialNumber = (uint)((main.deviceData.hart.HartSettings.Device_ID2 << 16 & 0xFF0000) | (main.deviceData.hart.HartSettings.Device_ID1 << 8 & 0xFF00) | main.deviceData.hart.HartSettings.Device_ID0);
                // Bytes 13 to 18 are read only if present. A reply shorter than 16 bytes throws
                // partway through. The catch resets the last variable code and the change count,
                // but ManufacturerCode keeps whatever value it had.
                try
                {
                    main.deviceData.generic_device_params.LastVariableCode = indata.InData[13];
                    if (indata.InData.Length > 18)
                        main.deviceData.generic_device_params.ManufacturerCode = (ushort)((indata.InData[17] << 8) + indata.InData[18]);
                    main.deviceData.generic_device_params.ConfigChangeCount = (ushort)(indata.InData[14] * 256 + indata.InData[15]);
                }
                catch
                {
                    main.deviceData.generic_device_params.LastVariableCode = 0;
                    main.deviceData.generic_device_params.ConfigChangeCount = 0;
                }



                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));

            }
        }
        /// <summary>
        /// Reads the primary variable value. Only the float in reply bytes 1 to 4 is stored.
        /// </summary>
        public void Command_1_Read_PV()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(code_Command.Read_primary_variable, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] B_Float = new byte[4];
                // Reply byte 0 comes before the float and is not stored here.
                B_Float[3] = indata.InData[1];
                B_Float[2] = indata.InData[2];
                B_Float[1] = indata.InData[3];
                B_Float[0] = indata.InData[4];

                main.deviceData.generic_device_params.PV_value = BitConverter.ToSingle(B_Float, 0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));

            }
        }
        /// <summary>
        /// Reply layout: loop current in bytes 0 to 3, percent of range in bytes 4 to 7, both
        /// big-endian floats.
        /// </summary>
        public void Command_2_Read_Current_and_Percent()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(code_Command.Read_current_and_percent, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] B_float = new byte[4];
                B_float[3] = indata.InData[0];
                B_float[2] = indata.InData[1];
                B_float[1] = indata.InData[2];
                B_float[0] = indata.InData[3];
                // This stored current is the value the CMD_40 button sends when it fixes the loop
                // current.
                main.deviceData.generic_device_params.Current = BitConverter.ToSingle(B_float, 0);
                B_float[3] = indata.InData[4];
                B_float[2] = indata.InData[5];
                B_float[1] = indata.InData[6];
                B_float[0] = indata.InData[7];
                main.deviceData.generic_device_params.Pircent = BitConverter.ToSingle(B_float, 0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Self test: no request data and no reply data.
        /// </summary>
        public void Command_41_Self_Test()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(code_Command.Self_test, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Device reset: no request data and no reply data.
        /// </summary>
        public void Command_42_Device_Reset()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(code_Command.Reset_divice, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Reads loop current and the four dynamic variables. The current is in bytes 0 to 3,
        /// followed by four 5-byte groups, each a unit code and then a big-endian float.
        /// </summary>
        public void Command_3_ReadDynamicVar_and_Current()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(code_Command.Read_dynamic_variables_and_loop_current, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] B_float = new byte[4];
                B_float[3] = indata.InData[0];
                B_float[2] = indata.InData[1];
                B_float[1] = indata.InData[2];
                B_float[0] = indata.InData[3];
                main.deviceData.generic_device_params.Current = BitConverter.ToSingle(B_float, 0);
                // Groups start at 4, 9, 14 and 19 for PV, SV, TV and QV, and each group's float
                // sits in the four bytes after its unit byte.
                main.deviceData.generic_device_params.PV_unit_code = indata.InData[4];
                B_float[3] = indata.InData[5];
                B_float[2] = indata.InData[6];
                B_float[1] = indata.InData[7];
                B_float[0] = indata.InData[8];
                main.deviceData.generic_device_params.PV_value = BitConverter.ToSingle(B_float, 0);
                main.deviceData.generic_device_params.SV_unit_code = indata.InData[9];
                B_float[3] = indata.InData[10];
                B_float[2] = indata.InData[11];
                B_float[1] = indata.InData[12];
                B_float[0] = indata.InData[13];
                main.deviceData.generic_device_params.SV_value = BitConverter.ToSingle(B_float, 0);
                main.deviceData.generic_device_params.TV_unit_code = indata.InData[14];
                B_float[3] = indata.InData[15];
                B_float[2] = indata.InData[16];
                B_float[1] = indata.InData[17];
                B_float[0] = indata.InData[18];
                main.deviceData.generic_device_params.TV_value = BitConverter.ToSingle(B_float, 0);
                main.deviceData.generic_device_params.QV_unit_code = indata.InData[19];
                B_float[3] = indata.InData[20];
                B_float[2] = indata.InData[21];
                B_float[1] = indata.InData[22];
                B_float[0] = indata.InData[23];
                main.deviceData.generic_device_params.QV_value = BitConverter.ToSingle(B_float, 0);
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));

            }
        }
        /// <summary>
        /// Requests device variables with status. It sends two fixed slot codes followed by the
        /// four stored PV, SV, TV and QV indices, and on a good reply stores current, percent and
        /// the four values and units.
        /// </summary>
        public void Command_9_Read_DeviceVariablewhisStatus()
        {
            byte[] Data = new byte[6];

            // These two fixed request bytes come before the stored variable indices. They are
            // literals and do not come from generic_device_params.
            Data[0] = 0xF5;
            Data[1] = 0xF4;
            Data[2] = main.deviceData.generic_device_params.PV_index;
            Data[3] = main.deviceData.generic_device_params.SV_index;
            Data[4] = main.deviceData.generic_device_params.TV_index;
            Data[5] = main.deviceData.generic_device_params.QV_index;
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(9, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                byte[] B_float = new byte[4];
                // Reply slots are 8 bytes apart: the current float is at 4 to 7 and the percent at
                // 12 to 15. Each of PV, SV, TV and QV has its unit byte at 19, 27, 35 or 43, with
                // its float in the next four bytes.
                B_float[3] = indata.InData[4];
                B_float[2] = indata.InData[5];
                B_float[1] = indata.InData[6];
                B_float[0] = indata.InData[7];
                main.deviceData.generic_device_params.Current = BitConverter.ToSingle(B_float, 0);

                B_float[3] = indata.InData[12];
                B_float[2] = indata.InData[13];
                B_float[1] = indata.InData[14];
                B_float[0] = indata.InData[15];
                main.deviceData.generic_device_params.Pircent = BitConverter.ToSingle(B_float, 0);

                main.deviceData.generic_device_params.PV_unit_code = indata.InData[19];
                B_float[3] = indata.InData[20];
                B_float[2] = indata.InData[21];
                B_float[1] = indata.InData[22];
                B_float[0] = indata.InData[23];
                main.deviceData.generic_device_params.PV_value = BitConverter.ToSingle(B_float, 0);

                main.deviceData.generic_device_params.SV_unit_code = indata.InData[27];
                B_float[3] = indata.InData[28];
                B_float[2] = indata.InData[29];
                B_float[1] = indata.InData[30];
                B_float[0] = indata.InData[31];
                main.deviceData.generic_device_params.SV_value = BitConverter.ToSingle(B_float, 0);

                main.deviceData.generic_device_params.TV_unit_code = indata.InData[35];
                B_float[3] = indata.InData[36];
                B_float[2] = indata.InData[37];
                B_float[1] = indata.InData[38];
                B_float[0] = indata.InData[39];
                main.deviceData.generic_device_params.TV_value = BitConverter.ToSingle(B_float, 0);

                main.deviceData.generic_device_params.QV_unit_code = indata.InData[43];
                B_float[3] = indata.InData[44];
                B_float[2] = indata.InData[45];
                B_float[1] = indata.InData[46];
                B_float[0] = indata.InData[47];
                main.deviceData.generic_device_params.QV_value = BitConverter.ToSingle(B_float, 0);
            }
        }
        /// <summary>
        /// Reads the polling address from byte 0 and the loop current setting from byte 1.
        /// </summary>
        public void Command_7_ReadLoopConfiguration()
        {
            byte[] Data = new byte[0];
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(7, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                main.deviceData.generic_device_params.PollingAddres = indata.InData[0];
                // A one-byte reply throws here and is caught, so CurrentEna keeps its earlier
                // value while the polling address is still updated.
                try
                {
                    if (indata.InData[1] == 0)
                    {
                        main.deviceData.generic_device_params.CurrentEna = false;
                    }
                    else
                    {
                        main.deviceData.generic_device_params.CurrentEna = true;
                    }
                }
                catch { }
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Writes PollingAddres and the loop current setting, then stores the values the device
        /// echoes back.
        /// </summary>
        public void Command_6_Write_PollingAddres()
        {
            byte[] Data = new byte[2];
            Data[0] = main.deviceData.generic_device_params.PollingAddres;
            // CurrentEna maps to a single byte: false sends 0x00, true sends 0x01. On the way
            // back, any nonzero byte counts as true.
            if (main.deviceData.generic_device_params.CurrentEna == false)
            {
                Data[1] = 0x00;
            }
            else
            {
                Data[1] = 0x01;
            }
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(6, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                main.deviceData.generic_device_params.PollingAddres = indata.InData[0];
                try
                {
                    if (indata.InData[1] == 0)
                    {
                        main.deviceData.generic_device_params.CurrentEna = false;
                    }
                    else
                    {
                        main.deviceData.generic_device_params.CurrentEna = true;
                    }
                }
                catch { }
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));

            }
        }
        /// <summary>
        /// Sends a caller-built command 150 request. Decoding of the reply is left to
        /// deviceData.ParseDeviceVariableData, which runs on the UI thread.
        /// </summary>
        public void Command_150_READ_INT_REGISTER(byte[] Data)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(150, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    main.deviceData.ParseDeviceVariableData(indata);
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Variant that decodes the reply itself into hex _VARIABLE records instead of handing it
        /// to ParseDeviceVariableData. The bool parameter only selects this overload. A failed
        /// reply yields an empty array.
        /// </summary>
        public _VARIABLE[] Command_150_READ_INT_REGISTER(byte[] Data, bool none)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(150, Data);
            List<_VARIABLE> variables = new List<_VARIABLE>();
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
               
                // The loop steps by 3 (r += 2 then r++) over Data.Length * 3 bytes, so each
                // request byte yields one 3-byte record: an index, then a big-endian 16-bit value.
                // Example: 2 request bytes give r = 0 and 3, reading InData[0] to InData[5].
                for (int r = 0; r < (Data.Length * 3); r += 2, r++)
                {
                    byte index = indata.InData[r];
                    byte[] variable = new byte[2];
                    variable[1] = indata.InData[r + 1];
                    variable[0] = indata.InData[r + 2];
                    UInt16 uv = BitConverter.ToUInt16(variable, 0);
                    _VARIABLE v;
                    v.Index = index;
                    // The value is shown as four hex digits. Example: bytes 01 2C become "012C".
                    v.Data = uv.ToString("X4");
                    v.Type = "hex";
                    v.data_view = 0;
                    v.Update = false;
                    variables.Add(v);
                }
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
                return variables.ToArray();
            }
            return variables.ToArray();
        }
        /// <summary>
        /// Decodes the command 151 reply into hex _VARIABLE records, or returns an empty array on
        /// failure.
        /// </summary>
        public _VARIABLE[] Command_151_WRITE_INT_REGISTER(byte[] Data, bool none)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(151, Data);
            List<_VARIABLE> variables = new List<_VARIABLE>();
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // Here the bound is Data.Length with a step of 3, so the request is read as 3-byte
                // records of its own. Example: a 6-byte request gives r = 0 and 3, which makes two
                // records.
                for (int r = 0; r < Data.Length; r += 2, r++)
                {
                    byte index = indata.InData[r];
                    byte[] variable = new byte[2];
                    variable[1] = indata.InData[r + 1];
                    variable[0] = indata.InData[r + 2];
                    UInt16 uv = BitConverter.ToUInt16(variable, 0);
                    _VARIABLE v;
                    v.Index = index;
                    v.Data = uv.ToString("X4");
                    v.Type = "hex";
                    v.data_view = 0;
                    v.Update = false;
                    variables.Add(v);
                }
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
                return variables.ToArray();
            }
            return variables.ToArray();
        }
        /// <summary>
        /// Sends a caller-built command 151 request and lets ParseDeviceVariableData interpret the
        /// reply on the UI thread.
        /// </summary>
        public void Command_151_WRITE_INT_REGISTER(byte[] Data)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(151, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    main.deviceData.ParseDeviceVariableData(indata);
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Sends a caller-built command 152 request. The reply is parsed on the UI thread by
        /// ParseDeviceVariableData.
        /// </summary>
        public void Command_152_WRITE_FLOAT_REGISTER(byte[] Data)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(152, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    main.deviceData.ParseDeviceVariableData(indata);
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Decodes the command 152 reply into hex records. Unlike the other list variants, it also
        /// passes the reply to ParseDeviceVariableData.
        /// </summary>
        public _VARIABLE[] Command_152_WRITE_FLOAT_REGISTER(byte[] Data, bool none)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(152, Data);
            List<_VARIABLE> variables = new List<_VARIABLE>();
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
              
                // The step is 5 (r += 4 then r++) with the bound Data.Length, so each 5-byte
                // request record yields an index byte and a big-endian 32-bit value. Example: a
                // 10-byte request gives r = 0 and 5.
                for (int r = 0; r < Data.Length; r += 4, r++)
                {

                    byte index = indata.InData[r];
                    byte[] variable = new byte[4];
                    variable[3] = indata.InData[r + 1];
                    variable[2] = indata.InData[r + 2];
                    variable[1] = indata.InData[r + 3];
                    variable[0] = indata.InData[r + 4];
                    UInt32 uv = BitConverter.ToUInt32(variable, 0);
                    _VARIABLE v;
                    v.Index = index;
                    // On a UInt32, "X4" sets only a minimum of four digits. Example: 0x40800000
                    // prints as "40800000", and 0x12 prints as "0012".
                    v.Data = uv.ToString("X4");
                    v.Type = "hex";
                    v.data_view = 0;
                    v.Update = false;
                    variables.Add(v);
                }
                this.main.Invoke(new EventHandler(delegate
                {
                    main.deviceData.ParseDeviceVariableData(indata);
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
                return variables.ToArray();
            }
            return variables.ToArray();
        }
        /// <summary>
        /// Sends a caller-built command 153 request and hands the reply to ParseDeviceVariableData
        /// on the UI thread.
        /// </summary>
        public void Command_153_READ_FLOAT_REGISTER(byte[] Data)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(153, Data);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    main.deviceData.ParseDeviceVariableData(indata);
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
            }
        }
        /// <summary>
        /// Decodes the command 153 reply into hex records of an index byte and a big-endian 32-bit
        /// value. A failed reply returns an empty array.
        /// </summary>
        public _VARIABLE[] Command_153_READ_FLOAT_REGISTER(byte[] Data, bool none)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(153, Data);
            List<_VARIABLE> variables = new List<_VARIABLE>();
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                // The bound is Data.Length * 5 with a step of 5, so each request byte yields one
                // 5-byte reply record. Example: 2 request bytes give r = 0 and 5, reading
                // InData[0] to InData[9].
                for (int r = 0; r < (Data.Length * 5); r += 4, r++)
                {
                    byte index = indata.InData[r];
                    byte[] variable = new byte[4];
                    variable[3] = indata.InData[r + 1];
                    variable[2] = indata.InData[r + 2];
                    variable[1] = indata.InData[r + 3];
                    variable[0] = indata.InData[r + 4];
                    UInt32 uv = BitConverter.ToUInt32(variable, 0);
                    _VARIABLE v;
                    v.Index = index;
                    v.Data = uv.ToString("X4");
                    v.Type = "hex";
                    v.data_view = 0;
                    v.Update = false;
                    variables.Add(v);
                }
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);
                }
                  ));
                return variables.ToArray();
            }
            return variables.ToArray();
        }

        /// <summary>
        /// Sends the caller's bytes as command 162 and gives no result back to the caller.
        /// </summary>
        public void Command_162_Start_Internal_Programm(byte[] Cmd)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(162, Cmd);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    
                }
                  ));
            }
        }
        /// <summary>
        /// Sends the caller's bytes as command 162 and returns the raw reply, so the caller reads
        /// isDone, Status1 and InData itself. The status is shown only when the reply succeeded.
        /// </summary>
        public _INPUT_DATA Command_162_Start_Internal_Programm(byte[] Cmd, bool none)
        {
            _INPUT_DATA indata = main.deviceData.HART_CMD_Transmitt(162, Cmd);
            if ((indata.isDone == true) && (indata.Status1 == 0))
            {
                this.main.Invoke(new EventHandler(delegate
                {
                    main.UpdateDeviceStatus(indata.Status2);

                }
                  ));
            }
            // The reply is returned whether or not the exchange succeeded; only the status update
            // depends on success.
            return indata;
        }
        private void Command_58()
        {

        }
	}
}
