/*
 * Holds the state of one connected HART device and drives the exchanges with it over a HART_class
 * port. Read_Generic_Data_Device opens a progress window whose background function,
 * Workflow_Read_Generic_Data_Device, first identifies the device, then opens the matching device
 * form on the UI thread, then issues a fixed series of read commands through main.f_cmd.
 * HART_CMD_Transmitt sends a command, logs each reply to the output window on the UI thread and
 * re-requests delayed replies. ParseDeviceVariableData decodes register-read replies into the Data
 * strings of _VARIABLE arrays; its list-free form also raises DeviceParceDone so listeners can
 * redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HART_viewer.commands_HART;
using System.ComponentModel;

namespace HART_viewer
{
    public class DeviceData
    {
        /// <summary>
        /// Owning form, used for UI-thread Invoke calls, for the command helpers in f_cmd, for the
        /// output log and for the window title.
        /// </summary>
        MainForm main;
        /// <summary>
        /// Port and protocol layer; every transmit and both port calls in this class go through it.
        /// </summary>
        public HART_class hart;
        /// <summary>
        /// Current progress window, or null before the first read; it is replaced on each
        /// Read_Generic_Data_Device call.
        /// </summary>
        Progress_form progressF;

        /// <summary>
        /// Generic identity and range data; the constructor gives it defaults, and the workflow
        /// reads its DeviceType through main.deviceData right after command 0.
        /// </summary>
        public _GENERIC_DEVICE_DATA generic_device_params;

        /// <summary>
        /// Both arrays start empty rather than null, so the parsing loops below see Length 0 and
        /// match nothing until entries are added.
        /// </summary>
        public _VARIABLE[] dinamic_var = new _VARIABLE[0];
        public _VARIABLE[] parameter_var = new _VARIABLE[0];


        public int index_graph_massive;

        /// <summary>
        /// Raised by the list-free ParseDeviceVariableData and carries the number of the command
        /// whose reply was parsed.
        /// </summary>
        public event Device_EventHandler DeviceParceDone;

        /// <summary>
        /// Creates the HART_class and gives every generic field a neutral default, so the strings
        /// start empty rather than null before the device is queried.
        /// </summary>
        public DeviceData(MainForm mains)
        {
            main = mains;
            //Инициализируем HART-класс для работы устройством
            hart = new HART_class();

            generic_device_params.AssemblyNumber = 0;
            generic_device_params.Current = 0;
            // The default date is the construction time, not a value read from the device.
            generic_device_params.date = DateTime.Now;
            generic_device_params.DESCRIPTION = "";
            generic_device_params.DeviceType = 0;
            generic_device_params.Hardware_Vers = 0;
            generic_device_params.ManufacturerCode = 0;
            generic_device_params.MESSAGE = "";
            generic_device_params.Pircent = 0;
            generic_device_params.PV_Dempfing = 0;
            generic_device_params.PV_LowerLimit = 0;
            generic_device_params.PV_LowerRange = 0;
            generic_device_params.PV_MinimalDempfLimit = 0;
            generic_device_params.PV_UpperLimit = 0;
            generic_device_params.PV_UpperRange = 0;
            generic_device_params.PV_value = 0;
            generic_device_params.PVunitsRange = 251;
            generic_device_params.PVunits_Limit = 251;
            generic_device_params.QV_value = 0;
            generic_device_params.SerialNumber = 0;
            generic_device_params.Software_Vers = 0;
            generic_device_params.SV_value = 0;
            generic_device_params.TAG = "";
            generic_device_params.TV_value = 0;
            generic_device_params.LONG_TAG = "";


            // Default mapping of the four dynamic variables to slots 0 to 3.
            generic_device_params.PV_index = 0;
            generic_device_params.SV_index = 1;
            generic_device_params.TV_index = 2;
            generic_device_params.QV_index = 3;
        }

        /// <summary>
        /// При открытии USB-HART устанавливаем опрос всех устройств и заданную скорость
        /// </summary>
        public bool OpenPort(String PortName, int baudeRate)
        {
            // Polling mode and baud rate are set before the port is opened; the return value is
            // hart.IsOpen after the attempt.
            hart.HartSettings.formatConnect = _POLLING.All_device;
            hart.BaudeRate = baudeRate;
            hart.OpenPort(PortName);
            main.Text = "HART_viewer (ТЕСТПРИБОР) - режим USB";
            return hart.IsOpen;
        }

        /// <summary>
        /// Закрываем порт
        /// </summary>
        public void ClosePort()
        {
            hart.ClosePort();
        }

        /// <summary>
        /// Starts the generic read on a fresh progress window. Every branch ends with the same
        /// setup; the only difference is that an earlier window that is still undisposed is
        /// disposed first, so at most one such window stays open. The maximum of 7 matches the
        /// workflow's last ReportProgress step.
        /// </summary>
        public void Read_Generic_Data_Device()
        {
            if (progressF != null)
            {
                if (progressF.IsDisposed)
                {
                    progressF = new Progress_form();
                    progressF.Show();
                    progressF.Set_new_Max(7);
                    progressF.CancelTimeout_set = false;
                    progressF.BackgroundFunction = Workflow_Read_Generic_Data_Device;
                    progressF.Start_Process();
                }
                else
                {
                    progressF.Dispose();
                    progressF = new Progress_form();
                    progressF.Show();
                    progressF.Set_new_Max(7);
                    progressF.CancelTimeout_set = false;
                    progressF.BackgroundFunction = Workflow_Read_Generic_Data_Device;
                    progressF.Start_Process();
                }
            }
                   
            else
            {
                progressF = new Progress_form();
                progressF.Show();
                progressF.Set_new_Max(7);
                progressF.CancelTimeout_set = false;
                progressF.BackgroundFunction = Workflow_Read_Generic_Data_Device;
                progressF.Start_Process();
            }
        }


        #region Events DeviceData

        // Wrap event invocations inside a protected virtual method
        // to allow derived classes to override the event invocation behavior
        protected virtual void onDeviceParceDone(Device_EventArgs e)
        {
            if (this.DeviceParceDone != null)
            {
                this.DeviceParceDone(this, e);
            }
        }

        #endregion


        /// <summary>
        /// Осуществляет передачу HART-команды на устройство и ожидание ответа
        /// <param name="cmd">код HART-команды</param>
        /// <param name="outdat">Данные для передачи на устройство</param>
        /// </summary>
        public _INPUT_DATA HART_CMD_Transmitt(byte cmd, byte[] outdat)
        {
            // Sends one command and waits for its reply; the logging of each reply goes through
            // main.Invoke so that it runs on the form's thread.
            _INPUT_DATA indat;

            // The last ReadWait argument is false only for the unique-identifier command here and
            // for every retry below; all other first attempts pass true.
            if (cmd == code_Command.Read_unique_identifier)
                indat = hart.ReadWait(cmd, outdat, false);
            else
                indat = hart.ReadWait(cmd, outdat, true);

            // Invoke blocks until the logging delegate has run, so the captured indat is the reply
            // just read, before any retry replaces it. CreateOutputMessage produces only the three
            // colour names tested here.
            main.Invoke(new EventHandler(delegate (object e, EventArgs s)
            {
                String[] arraystring = CreateOutputMessage(cmd, indat);
                if (arraystring[0] == "Green")
                    main.f_Output.AddMessage(arraystring[1], arraystring[2], Color.Green);

                if (arraystring[0] == "Red")
                    main.f_Output.AddMessage(arraystring[1], arraystring[2], Color.Red);

                if (arraystring[0] == "Purple")
                    main.f_Output.AddMessage(arraystring[1], arraystring[2], Color.Purple);
            }));

            if ((indat.Status1 & 0x80) == 0x80) // delayed response will not be returned to the host application until the command has been completed.
            {
                // When bit 0x80 is set, the request is repeated up to four more times and each
                // reply is logged the same way. The loop stops early once a reply arrives with
                // Status1 zero; otherwise the reply from the fourth retry is returned whatever its
                // status.
                for (byte retry = 0; retry < 4; retry++)
                {
                    indat = hart.ReadWait(cmd, outdat, false);
                    main.Invoke(new EventHandler(delegate (object e, EventArgs s)
                    {
                        String[] arraystring = CreateOutputMessage(cmd, indat);
                        if (arraystring[0] == "Green")
                            main.f_Output.AddMessage(arraystring[1], arraystring[2], Color.Green);

                        if (arraystring[0] == "Red")
                            main.f_Output.AddMessage(arraystring[1], arraystring[2], Color.Red);

                        if (arraystring[0] == "Purple")
                            main.f_Output.AddMessage(arraystring[1], arraystring[2], Color.Purple);
                    }));

                    if(indat.isDone & indat.Status1 == 0)
                        break;
                }

            }
            // Without bit 0x80, the first reply is returned as it is.
            return indat;
        }

        /// <summary>
        /// Builds the log entry for one reply as {colour, summary, detail}. The checks run in
        /// priority order: no reply gives Red; a failed checksum gives Purple; the
        /// COMMUNICATION_ERR bit gives Red with the device-error text, plus a CHK note if
        /// CHECKSUMM_ERR is also set; bit 0x40 gives Purple with the command-not-supported text;
        /// anything else gives Green with " ...OK". For example, command 13 answered with Check
        /// true and Status1 0x40, with COMMUNICATION_ERR clear, yields Purple and a summary
        /// starting "Команда 13 команда не поддерживается".
        /// </summary>
        private String[] CreateOutputMessage(byte inputcmd, _INPUT_DATA indat)
        {
            String[] arraystring = new String[3];
            String color = "Green";
            String outstr = "";
            String outreturnstr = "Команда " + inputcmd;
            if (!indat.isDone)
            {
                // The detail always starts with hart.OutString; the reply report and the status
                // lines are added only when a reply arrived.
                outstr = hart.OutString + "\r";
                outreturnstr += " нет ответа ";
                color = "Red";
            }
            else
            {
                outstr = hart.OutString + "\r";
                outstr += hart.ReportString + "\r";

                outstr += "CHK: " + indat.Check + "\r";
                if (!indat.Check)
                {
                    outreturnstr += " не совпал CHK" + "\r";
                    color = "Purple";
                }
                else
                {
                    // COMMUNICATION_ERR is tested before bit 0x40, so a Status1 that has both
                    // gives Red.
                    if ((indat.Status1 & (int)_STATUS_2.COMMUNICATION_ERR) != 0)
                    {
                        outreturnstr += " ошибка устройства";
                        color = "Red";
                        if ((indat.Status1 & (int)_STATUS_2.CHECKSUMM_ERR) != 0)
                        {
                            outreturnstr += " не совпал CHK";
                        }
                        outstr += "Status1: " + indat.Status1 + "\r";
                    }
                    else
                    {
                        if ((indat.Status1 & 0x40) == 0x40)
                        {
                            outstr += "Status1: " + indat.Status1 + "\r";
                            outreturnstr += " команда не поддерживается " + "\r";
                            color = "Purple";
                        }
                        else
                            outstr += "Status1: " + indat.Status1 + "\r";
                    }
                    // Status2 is shown whenever the checksum matched, whatever Status1 held.
                    outstr += "Status2: " + indat.Status2;
                }

            }

            // Only a reply that passed every check gets the OK suffix.
            if (color == "Green")
                outreturnstr += " ...OK";

            arraystring[0] = color;
            arraystring[1] = outreturnstr;
            arraystring[2] = outstr;

            return arraystring;
        }


        /// <summary>
        /// Runs as the progress form's background function. Command 0 must come first, because the
        /// DeviceType tested next decides which device form opens. Cancellation is checked after
        /// each command; an early return skips the final UpdateData and leaves the progress at its
        /// last reported step.
        /// </summary>
        private void Workflow_Read_Generic_Data_Device(BackgroundWorker background)
        {
            main.f_cmd.Command_0_Read_ID();
            // Only the low 12 bits of DeviceType are compared. For 0xB2B, register 255 is read
            // with command 150, and its Data text is parsed as base 16 (for example "1A" gives 26)
            // and passed as the second OpenDeviceForm argument.
            if ((main.deviceData.generic_device_params.DeviceType & 0xFFF) == 0xB2B)
            {
                byte[] subtype_register = new byte[1];
                subtype_register[0] = 255;
                _VARIABLE[] read_val = main.f_cmd.Command_150_READ_INT_REGISTER(subtype_register, true);

                main.Invoke(new EventHandler(delegate (object e, EventArgs s)
                {
                    main.OpenDeviceForm(main.deviceData.generic_device_params.DeviceType, Convert.ToInt32(read_val[0].Data, 16));
                }));
            }
            else
            {
                main.Invoke(new EventHandler(delegate (object e, EventArgs s)
                {
                    main.OpenDeviceForm(main.deviceData.generic_device_params.DeviceType);
                }));
            }

            #region Read_Generic_Data_Device

            background.ReportProgress(1, "Чтение информации о приборе");

            if (background.CancellationPending)
                return;

            //команду № 12;
            main.f_cmd.Command_12_ReadMessage();
            // Progress for a step is reported only if no cancel is pending after its command.
            if (background.CancellationPending)
                return;
            background.ReportProgress(2);

            //команду № 13;
            main.f_cmd.Command_13_ReadTagDescrDate();
            if (background.CancellationPending)
                return;
            background.ReportProgress(3);

            //команду № 14;

            main.f_cmd.Command_14_ReadSensorInfo();
            if (background.CancellationPending)
                return;
            background.ReportProgress(4);

            //команду № 15; 
            main.f_cmd.Command_15_ReadDeviceInfo();
            if (background.CancellationPending)
                return;

            background.ReportProgress(4);
            //команду № 7; 
            main.f_cmd.Command_7_ReadLoopConfiguration();
            if (background.CancellationPending)
                return;

            background.ReportProgress(5);
            //команду № 16;
            main.f_cmd.Command_16_ReadAssemblyNum();
            if (background.CancellationPending)
                return;



            main.f_cmd.Command_50_Read_Dynamic_Var_Assigments();
            if (background.CancellationPending)
                return;

            //команду № 20;
            background.ReportProgress(6);
            // No cancellation check follows command 20, so once this point is reached the workflow
            // always ends with UpdateData.
            main.f_cmd.Command_20_ReadLongTag();

            // Refreshes the base command view on the UI thread after all reads.
            main.Invoke(new EventHandler(delegate (object e, EventArgs s)
            {
                main.f_device_base_cmd.UpdateData();
            }));
            background.ReportProgress(7);
            #endregion
        }

        /// <summary>
        /// Decodes a reply to command 150 or 151 (16-bit values) or to command 152 or 153 (32-bit
        /// values) into the matching entries of input_list, which is changed in place and also
        /// returned. Any other command number leaves the list untouched. Within the list, only the
        /// first entry with that Index and a fitting Type is written.
        /// </summary>
        public _VARIABLE[] ParseDeviceVariableData(_INPUT_DATA indata, _VARIABLE[] input_list)
        {
            // Reply layout per item: one register code byte followed by a big-endian value; the
            // bytes are reversed into value_bytes because BitConverter reads little-endian on x86.
            if (indata.CMD == 150 | indata.CMD == 151)
            {
                for (int iw = 0; iw < indata.InData.Length; iw++)
                {
                    // A record needs three bytes, so a code byte is read only if two more bytes
                    // follow it; with 6 bytes, codes may start at positions 0 to 3.
                    if (!((iw + 2) >= indata.InData.Length))
                    {
                        byte CodeRegister = indata.InData[iw];
                        byte[] value_bytes = new byte[2];
                        value_bytes[1] = indata.InData[iw + 1];
                        // Example: code 0x05 then 0x01 0x2C gives value_bytes {0x2C,0x01}, i.e. 300
                        // as uint16 and as int16.
                        value_bytes[0] = indata.InData[iw + 2];
                        // Both readings come from the same two bytes and Type decides which one is
                        // kept, so 0xFF 0xFF stores 65535 for uint16 and -1 for int16.
                        Int16 register_value_int16 = BitConverter.ToInt16(value_bytes, 0);
                        UInt16 register_value_uint16 = BitConverter.ToUInt16(value_bytes, 0);
                        for (int i = 0; i < input_list.Length; i++)
                        {
                            if (input_list[i].Index == CodeRegister)
                            {
                                if (input_list[i].Type == "uint16" | input_list[i].Type == "int16")
                                {
                                    if (input_list[i].Type == "uint16")
                                        input_list[i].Data = register_value_uint16.ToString();
                                    else
                                        input_list[i].Data = register_value_int16.ToString();

                                    input_list[i].Update = false;
                                    // Together with the loop's iw++, this moves iw to the next
                                    // record's code byte.
                                    iw += 2;
                                    break;
                                }
                            }
                        }
                    }
                }
            }


            if (indata.CMD == 152 | indata.CMD == 153)
            {
                for (int iw = 0; iw < indata.InData.Length; iw++)
                {
                    // Five bytes are needed here: the code byte plus four value bytes.
                    if (!((iw + 4) >= indata.InData.Length))
                    {
                        byte CodeRegister = indata.InData[iw];
                        byte[] value_bytes = new byte[4];
                        for (int i = 0; i < input_list.Length; i++)
                        {
                            if (input_list[i].Index == CodeRegister)
                            {
                                if (input_list[i].Type == "float")
                                {
                                    // The bytes are reversed as in the 16-bit case; for example,
                                    // 0x3F 0x80 0x00 0x00 decodes to 1 as a float.
                                    value_bytes[3] = indata.InData[iw + 1];
                                    value_bytes[2] = indata.InData[iw + 2];
                                    value_bytes[1] = indata.InData[iw + 3];
                                    value_bytes[0] = indata.InData[iw + 4];
                                    Single register_value_float = BitConverter.ToSingle(value_bytes, 0);
                                    // Any dot that the current culture puts in the text becomes a
                                    // comma, so the stored text always uses a comma separator.
                                    input_list[i].Data = register_value_float.ToString().Replace('.', ',');
                                    input_list[i].Update = false;
                                    iw += 4;
                                    break;
                                }
                                // uint32 entries read the same four bytes as an unsigned integer;
                                // for example, 0x00 0x00 0x01 0x00 gives 256.
                                if (input_list[i].Type == "uint32")
                                {
                                    value_bytes[3] = indata.InData[iw + 1];
                                    value_bytes[2] = indata.InData[iw + 2];
                                    value_bytes[1] = indata.InData[iw + 3];
                                    value_bytes[0] = indata.InData[iw + 4];
                                    UInt32 register_value_uint32 = BitConverter.ToUInt32(value_bytes, 0);
                                    input_list[i].Data = register_value_uint32.ToString();
                                    input_list[i].Update = false;
                                    iw += 4;
                                    break;
                                }
                            }
                        }
                    }
                }
            }            

            // Entries whose code never appears in the reply keep their previous Data.
            return input_list;
        }

        /// <summary>
        /// Same decoding as the overload above, but writes into both parameter_var and dinamic_var;
        /// the cursor then moves past the whole record once, whether its code is in one list, both
        /// or neither.
        /// </summary>
        public void ParseDeviceVariableData(_INPUT_DATA indata)
        {
            if (indata.CMD == 150 | indata.CMD == 151)
            {
                for (int iw = 0; iw < indata.InData.Length; iw++)
                {
                    // Example: 6 bytes give records at 0 and 3. After the first record iw becomes
                    // 2 and the loop raises it to 3; after the second it reaches 6 and the loop
                    // ends.
                    if (!((iw + 2) >= indata.InData.Length))
                    {
                        byte CodeRegister = indata.InData[iw];
                        byte[] value_bytes = new byte[2];
                        value_bytes[1] = indata.InData[iw + 1];
                        value_bytes[0] = indata.InData[iw + 2];
                        Int16 register_value_int16 = BitConverter.ToInt16(value_bytes, 0);
                        UInt16 register_value_uint16 = BitConverter.ToUInt16(value_bytes, 0);
                        // Neither list is null-checked in the 16-bit branch: both start empty and
                        // the register panels append their variables to them.
                        for (int i = 0; i < parameter_var.Length; i++)
                        {
                            // One register code can update an entry in each list; within a list,
                            // only the first fitting entry is written.
                            if (parameter_var[i].Index == CodeRegister)
                            {
                                if (parameter_var[i].Type == "uint16" | parameter_var[i].Type == "int16")
                                {
                                    if (parameter_var[i].Type == "uint16")
                                        parameter_var[i].Data = register_value_uint16.ToString();
                                    else
                                        parameter_var[i].Data = register_value_int16.ToString();

                                    parameter_var[i].Update = false;
                                    break;
                                }
                            }
                        }

                        for (int i = 0; i < dinamic_var.Length; i++)
                        {
                            if (dinamic_var[i].Index == CodeRegister)
                            {
                                if (dinamic_var[i].Type == "uint16" | dinamic_var[i].Type == "int16")
                                {
                                    if (dinamic_var[i].Type == "uint16")
                                        dinamic_var[i].Data = register_value_uint16.ToString();
                                    else
                                        dinamic_var[i].Data = register_value_int16.ToString();

                                    dinamic_var[i].Update = false;
                                    break;
                                }
                            }
                        }
                        iw += 2;
                    }
                }
            }


            if (indata.CMD == 152 | indata.CMD == 153)
            {
                for (int iw = 0; iw < indata.InData.Length; iw++)
                {
                    if (!((iw + 4) >= indata.InData.Length))
                    {
                        byte CodeRegister = indata.InData[iw];
                        byte[] value_bytes = new byte[4];
                        if (parameter_var == null)
                            return;
                        for (int i = 0; i < parameter_var.Length; i++)
                        {
                            if (parameter_var[i].Index == CodeRegister)
                            {
                                if (parameter_var[i].Type == "float")
                                {
                                    value_bytes[3] = indata.InData[iw + 1];
                                    value_bytes[2] = indata.InData[iw + 2];
                                    value_bytes[1] = indata.InData[iw + 3];
                                    value_bytes[0] = indata.InData[iw + 4];
                                    Single register_value_float = BitConverter.ToSingle(value_bytes, 0);
                                    parameter_var[i].Data = register_value_float.ToString().Replace('.', ',');
                                    parameter_var[i].Update = false;
                                    break;
                                }

                                if (parameter_var[i].Type == "uint32")
                                {
                                    value_bytes[3] = indata.InData[iw + 1];
                                    value_bytes[2] = indata.InData[iw + 2];
                                    value_bytes[1] = indata.InData[iw + 3];
                                    value_bytes[0] = indata.InData[iw + 4];
                                    UInt32 register_value_uint32 = BitConverter.ToUInt32(value_bytes, 0);
                                    parameter_var[i].Data = register_value_uint32.ToString();
                                    parameter_var[i].Update = false;
                                    break;
                                }
                            }
                        }

                        for (int i = 0; i < dinamic_var.Length; i++)
                        {
                            if (dinamic_var[i].Index == CodeRegister)
                            {
                                if (dinamic_var[i].Type == "float")
                                {
                                    value_bytes[3] = indata.InData[iw + 1];
                                    value_bytes[2] = indata.InData[iw + 2];
                                    value_bytes[1] = indata.InData[iw + 3];
                                    value_bytes[0] = indata.InData[iw + 4];
                                    Single register_value_float = BitConverter.ToSingle(value_bytes, 0);
                                    dinamic_var[i].Data = register_value_float.ToString().Replace('.', ',');
                                    dinamic_var[i].Update = false;
                                    break;
                                }

                                if (dinamic_var[i].Type == "uint32")
                                {
                                    value_bytes[3] = indata.InData[iw + 1];
                                    value_bytes[2] = indata.InData[iw + 2];
                                    value_bytes[1] = indata.InData[iw + 3];
                                    value_bytes[0] = indata.InData[iw + 4];
                                    UInt32 register_value_uint32 = BitConverter.ToUInt32(value_bytes, 0);
                                    dinamic_var[i].Data = register_value_uint32.ToString();
                                    dinamic_var[i].Update = false;
                                    break;
                                }
                            }
                        }
                        iw += 4;
                    }
                }
            }
            // The register panels refresh their shown values on this event.
            onDeviceParceDone(new Device_EventArgs(indata.CMD));
        }
    }
}
