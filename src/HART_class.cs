/*
 * Talks to one HART field device over a serial port. OpenPort configures and opens the port and
 * hooks up the receive event and two timers. ReadWait builds one master frame, sends it and blocks
 * until the reply has been collected, and Analize_data then finds and checks the reply frame.
 * Received bytes collect in InputBuf under rxLock, fed by the port's DataReceived event or by
 * ReadWait's own polling loop; a long timer ends the wait if nothing arrives, a short one
 * restarted per chunk ends it after a pause. DecodeString and CodingString convert between text
 * and HART packed six-bit characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Timers;
using System.IO;
using System.Reflection;


namespace HART_viewer
{
    /// <summary>
    /// Класс работы с HART-прибором
    /// </summary>
    public class HART_class
    {
        protected string portName;
        protected int baudeRate;
        protected bool RTSena;
        /// <summary>
        /// Hex text of the last received bytes, rebuilt by Analize_data.
        /// </summary>
        public string ReportString;
        /// <summary>
        /// Hex text of the last request frame, rebuilt by each ReadWait even when the port is
        /// closed.
        /// </summary>
        public string OutString;

        protected bool isOpen = false;       
        /// <summary>
        /// True while ReadWait waits for a reply; the timer handlers clear it, which ends the wait
        /// loop.
        /// </summary>
        protected bool isBusy = false;
        /// <summary>
        /// Set when no reply starts within the start timer's period or a read times out; cleared at
        /// the start of each ReadWait.
        /// </summary>
        protected bool isTimeout = false;
        protected bool isDone = false;

        protected bool debug = false;
        /// <summary>
        /// Addressing mode, short address, preamble count and long-address parts used to build
        /// every request frame.
        /// </summary>
        public HART_SETTINGS HartSettings = new HART_SETTINGS();


        /// <summary>
        /// Bytes received since the last ReadWait cleared it; touched only under rxLock, because
        /// the event thread and the wait loop both append.
        /// </summary>
        private List<byte> InputBuf = new List<byte>();
        private object rxLock = new object();


        /// <summary>
        /// Inter-chunk timer, 500 ms: restarted by every receive, so when it expires the reply has
        /// gone quiet.
        /// </summary>
        System.Timers.Timer timer;
        /// <summary>
        /// Reply-start timer, 3500 ms: started after the request is written and stopped by the
        /// first received chunk.
        /// </summary>
        System.Timers.Timer timer_Start_receive;
        
        protected SerialPort serial = new SerialPort();
        //***Debug serial port***

        protected SerialPort serial_dbg = new SerialPort();
        //****не использубтся****
                
        

        
        public HART_class()
        {
            // Defaults: five 0xFF preambles, short address 0, 1200 baud and RTS switching on. The
            // timers' handlers are attached only by OpenPort.
            HartSettings.PreambuleCnt = 5;
            HartSettings.ShortAddres = 0;
            baudeRate = 1200;
            RTSena = true;
            timer_Start_receive = new System.Timers.Timer(3500);
            timer = new System.Timers.Timer(500);
        }

        /// <summary>
        /// Свойство открыт ли порт
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
        }
        /// <summary>
        /// Свойство занят ли порт обменом
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
        }
        /// <summary>
        /// Основное свойство установки дебага - записывает весь обмен в файл debug_logs.txt
        /// </summary>
        public bool Debug
        {
            get
            {
                return debug;
            }
            set
            {
                // Read by OpenPort to start a fresh log, and on each exchange to decide whether to
                // log.
                debug = value;
            }

        }
        /// <summary>
        /// Свойство испоьзовать сигнал RTS для модема
        /// </summary>
        public bool RTS_ena
        {
            get
            {
                return RTSena;
            }
            set
            {
                // Read on every ReadWait, so a change applies from the next request.
                RTSena = value;
            }
        }
        /// <summary>
        /// Свойство установки скорости обмена
        /// </summary>
        public int BaudeRate
        {
            get
            {
                return baudeRate;
            }
            set
            {
                // Only stored here; the port takes it at the next OpenPort.
                baudeRate = value;
            }
        }


        /// <summary>
        /// Writes one timestamped line to debug_logs.txt next to the executable, creating the file
        /// if it is missing.
        /// </summary>
        private void LogWrite_Answer(string Type, string Text)
        {

            if (File.Exists(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\debug_logs.txt"))
            {
                StreamWriter sw = File.AppendText(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\debug_logs.txt");

                sw.WriteLine(DateTime.Now.ToString("HH:mm:ss:fff") + "  " + Type + ":  " + Text);
                sw.Close();
            }
            else
            {
                StreamWriter sw = new StreamWriter(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\debug_logs.txt");

                sw.WriteLine(DateTime.Now.ToString("HH:mm:ss:fff") + "  " + Type + ":  " + Text);
                sw.Close();

            }

        }
        /// <summary>
        /// Appends raw text without a timestamp; File.AppendText creates the file if needed.
        /// </summary>
        private void LogWrite_data(string Text)
        {
            StreamWriter sw = File.AppendText(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\debug_logs.txt");

            sw.Write(Text);
            sw.Close();
        }


        /// <summary>
        /// Открыть порт
        /// </summary>
        /// <param name="PortName">Имя порта передаваемое в методе</param>
        public void OpenPort(string PortName)
        {
            // Port settings are applied only here, so a BaudeRate change needs ClosePort and
            // OpenPort to take effect.
            portName = PortName;
            serial.PortName = portName;
            serial.BaudRate = baudeRate;

            // Odd parity, one stop bit and the default eight data bits make eleven bits per byte,
            // about 9.2 ms each at 1200 baud, under the 10 ms per byte that ReadWait keeps RTS
            // raised.
            serial.Parity = Parity.Odd;
            serial.StopBits = StopBits.One;
            serial.ReadTimeout = -1;
            serial.WriteTimeout = -1;
            serial.Handshake = Handshake.None;
            // With RTS switching, RTS starts low; ReadWait raises it only while a request is sent.
            if (RTSena)
            {
                serial.Handshake = Handshake.None;
                serial.RtsEnable = false;
            }
            serial.ReadBufferSize = 256;

            try
            {

                // Handlers are added on each call and removed by ClosePort, so each OpenPort is
                // paired with a ClosePort before the next one.
                timer.Elapsed += new ElapsedEventHandler(TimerTimeoutEvent);
                timer_Start_receive.Elapsed += new ElapsedEventHandler(TimerTimeoutStartReceiveEvent);
                timer_Start_receive.Stop();
                timer.Stop();

                if (debug)
                {
                    // With Debug on, each open starts a new log file.
                    if (File.Exists(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\debug_logs.txt"))
                    {
                        File.Delete(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\debug_logs.txt");
                    }
                    LogWrite_Answer("[  PORT_OPEN ]" ,"\r\n");
                }

                serial.DataReceived += new SerialDataReceivedEventHandler(ReceiveData);
                serial.Open();
                this.isOpen = true;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // When the baud rate is rejected the port is opened again at another rate; any
                // other argument out of range is only reported and isOpen stays false.
                if (ex.ParamName == "baudRate")
                {
       
                    serial.BaudRate = 64;
                    serial.Open();
                    this.isOpen = true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Параметры выходят за границы разрешенных.\r\n" + ex.Message, "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
                // Any other failure, such as a missing or busy port, is only reported; isOpen
                // stays false, so ReadWait sends nothing.
                System.Windows.Forms.MessageBox.Show("Неизветный или занятый порт", "Предупреждение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            
        }
        /// <summary>
        /// Закрыть порт
        /// </summary>
        public void ClosePort()
        {
            // Undoes what OpenPort hooked up; a ReadWait still waiting leaves its loop because
            // serial.IsOpen turns false.
            timer_Start_receive.Stop();
            timer_Start_receive.Elapsed -= new ElapsedEventHandler(TimerTimeoutStartReceiveEvent);
            timer.Stop();
            timer.Elapsed -= new ElapsedEventHandler(TimerTimeoutEvent);
            serial.DataReceived -= new SerialDataReceivedEventHandler(ReceiveData);
            serial.Close();
            isOpen = false;
        }
        /// <summary>
        /// Прием порта (внутренний метод) 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ReceiveData(object sender, SerialDataReceivedEventArgs e)
        {
            int cnt = 0;
            // The wait loop of ReadWait calls this too, so the lock keeps it and the event apart.
            lock (rxLock)
            {
                // Each chunk pushes the end of the reply 500 ms further out, and stopping the
                // start timer lifts the 3.5 s no-reply limit once a reply has begun.
                timer.Stop();
                timer.Start();

                timer_Start_receive.Stop();
                try
                {
                    // Only the bytes available now are read, so Read returns at once; later bytes
                    // arrive in another call.
                    cnt = serial.BytesToRead;
                    byte[] buff_in = new byte[cnt];
                    serial.Read(buff_in, 0, cnt);

                    for (int i = 0; i < buff_in.Length; i++)
                    {
                        InputBuf.Add(buff_in[i]);
                    }
                }
                catch (TimeoutException)
                {
                    isTimeout = true;
                    isBusy = false;
                }
            }
        }


        /// <summary>
        /// Событие в случае истечения таймаута (внутренний метод)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TimerTimeoutEvent(object sender, ElapsedEventArgs e)
        {
            // A quiet line after at least one chunk ends the wait normally: isTimeout stays false
            // and the collected bytes are parsed.
            timer.Stop();       
            timer_Start_receive.Stop();
            isBusy = false;
        }

        /// <summary>
        /// Событие в случае истечения таймаута при ожидании приема парамбулы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TimerTimeoutStartReceiveEvent(object sender, ElapsedEventArgs e)
        {
            // No byte arrived within 3.5 s of sending; isTimeout marks it, and an empty InputBuf
            // then parses to a result with isDone false.
            timer_Start_receive.Stop();
            timer.Stop();
            isTimeout = true;
            isBusy = false;
        }

        /// <summary>
        /// Builds one master request, sends it and blocks until a reply or a timeout. The result
        /// has isDone set when a frame was found, and Check when its checksum was valid.
        /// </summary>
        public _INPUT_DATA ReadWait(byte CMD, byte[] Buff, bool Uniq_addr)
        {
            isBusy = true;
            // Returned unchanged when the port is not open: nothing is sent and isDone is false.
            _INPUT_DATA ans = new _INPUT_DATA();
            ans.CMD = 0;
            ans.DataSize = 0;
            ans.Status1 = 0;
            ans.Status2 = 0x80;
            ans.InData = new byte[0];
            ans.isDone = false;
            ans.Check = false;
            isBusy = true;
            isTimeout = false;
            List<byte> Out = new List<byte>();
            
            // Bytes left from an earlier exchange are dropped so they cannot be parsed as this
            // reply.
            lock (rxLock)
                InputBuf.Clear();

            // Preamble bytes, excluded from the checksum below.
            for (int i = 0; i < HartSettings.PreambuleCnt; i++)
            {
                Out.Add(0xFF);
            }
           
            // Polling_addres sends a short frame with one address byte, Unique_addres a long frame
            // with five, and All_device a long frame whose five address bytes are zero. With
            // Uniq_addr false a short frame is sent even in Unique_addres mode.
            if (HartSettings.formatConnect != _POLLING.All_device)
            {
                if (Uniq_addr)
                {
                    switch (HartSettings.formatConnect)
                    {
                        case _POLLING.Polling_addres:
                            Out.Add((byte)_DIRECTION.MASTER);
                            // Short address with its top bit set.
                            Out.Add((byte)(HartSettings.ShortAddres | 128));
                            break;
                        case _POLLING.Unique_addres:
                            Out.Add(0x82);
                            // Only the low six bits of the manufacturer code are used, with the
                            // top bit set: code 0x26 gives 0xA6.
                            Out.Add((byte)(128 + (HartSettings.Manufacturer_code & 63)));
                            Out.Add(HartSettings.Device_type);
                            Out.Add(HartSettings.Device_ID0);
                            Out.Add(HartSettings.Device_ID1);
                            Out.Add(HartSettings.Device_ID2);
                            break;
                    }
                }
                else
                {
                    Out.Add((byte)_DIRECTION.MASTER);
                    Out.Add((byte)(HartSettings.ShortAddres | 128));
                }
            }
            else
            {
                Out.Add(0x82);
                Out.Add(0x00);
                Out.Add(0x00);
                Out.Add(0x00);
                Out.Add(0x00);
                Out.Add(0x00);
            }

            // Command, then the count byte, then the data; the count byte holds Buff.Length modulo
            // 256.
            Out.Add(CMD);
            Out.Add((byte)Buff.Length);

            for (int i = 0; i < Buff.Length; i++)
            {
                Out.Add(Buff[i]);
            }
            //чексумма
            byte CRC = 0;
            // XOR of every byte from the delimiter through the last data byte; for a short frame
            // 02 80 00 00 it is 0x82.
            for (int i = HartSettings.PreambuleCnt; i < Out.Count; i++)
            {
                CRC ^= Out[i];
            }

            Out.Add(CRC);

                // Built before the open check, so OutString shows the frame even when nothing was
                // sent.
                OutString = "TX: [ ";
                for (int i = 0; i < Out.Count; i++)
                {
                    OutString += Out[i].ToString("X2") + " ";
                }
                OutString += " ]";

                if (this.isOpen)
                {

                    // With RTS switching, RTS goes high 5 ms before the write and drops after
                    // Out.Count × 10 ms, for example 100 ms for a 10-byte frame, longer than the
                    // roughly 92 ms those bytes take at 1200 baud.
                    if (RTSena)
                    {
                        serial.RtsEnable = true;
                        System.Threading.Thread.Sleep(5);
                    }

                    if (debug)
                    {
                        string temp_data = "Output_data :[ ";
                        for (int i = 0; i < Out.Count; i++)
                        {
                            temp_data += Out[i].ToString("X2") + " ";
                        }
                        temp_data += "]\n\r\n\r";
                        LogWrite_data(temp_data);
                    }
                    serial.Write(Out.ToArray(), 0, Out.Count);
                    // The 3.5 s reply limit starts before the RTS hold, so the hold time counts
                    // against it.
                    this.timer_Start_receive.Start();
                    if (RTSena)
                    {
                        System.Threading.Thread.Sleep(Out.Count * 10);
                        serial.RtsEnable = false;
                    }

                    // The reply is also read here, for Mono never raises DataReceived. The wait
                    // ends if the port is closed meanwhile.
                    while (isBusy && serial.IsOpen)
                    {
                        // Polls every millisecond; isBusy is cleared only by the timer handlers or
                        // a read timeout.
                        if (serial.BytesToRead > 0)
                            ReceiveData(serial, null);
                        System.Threading.Thread.Sleep(1);
                    }
                    // Once the wait ends, the whole buffer is parsed, including when the wait
                    // ended because the port closed.
                    lock (rxLock)
                        ans = Analize_data(InputBuf.ToArray());
                 }

            return ans;
        }


        /// <summary>
        /// Метод разбора полученного пакета. Проверка данных на корректность. 
        /// </summary>
        /// <param name="data">Пакет для разбора</param>
        /// <returns>Расшиофрованный пакет</returns>
        private _INPUT_DATA Analize_data(byte[] data)
        {
            // Result returned when no frame is parsed; isDone and Check stay false.
            _INPUT_DATA Decode;
            Decode.CMD = 0;
            Decode.DataSize = 0;
            Decode.InData = new byte[0];
            Decode.Status1 = 0;
            Decode.Status2 = 0;
            Decode.isDone = false;
            Decode.Check = false;

            
            int Preamble_Cnt = 0;
            List<byte> Data_received = new List<byte>();


            // The frame starts at the first byte, from index 2 on, whose low three bits equal the
            // SLAVE value and that follows two 0xFF bytes. If none is found, Preamble_Cnt stays 0
            // and byte 0 is taken as the delimiter.
            for (int i = 2; i < data.Length; i++)
            {
                if (((data[i] & 0x07) == (int)_DIRECTION.SLAVE) & (data[i - 1] == 0xFF) & (data[i - 2] == 0xFF))
                {
                    Preamble_Cnt = i;
                    break;
                }
            }
            byte Checksum = 0;


            try
            {
                // Short frame from delimiter p: address p+1, command p+2, count p+3, then the two
                // status bytes and data, then the checksum; End_Of_Data is one past the checksum.
                // With count 2 (status only), End_Of_Data is p+7.
                byte Address_Delimiter = data[Preamble_Cnt];
                byte Data_bytes = data[Preamble_Cnt + 3];
                int End_Of_Data = Preamble_Cnt + 5 + Data_bytes;
                // A delimiter with its top bit set means a long frame with a five-byte address,
                // which moves the command to p+6 and the count to p+7, so End_Of_Data is
                // p+9+count.
                if ((Address_Delimiter & 0x80) == 0x80)
                {
                    Data_bytes = data[Preamble_Cnt + 7];
                    End_Of_Data = Preamble_Cnt + 9 + Data_bytes;
                }

                // A frame cut short gets a nonzero checksum, so it is reported as a checksum error
                // and nothing is read past the buffer.
                if (End_Of_Data > data.Length)
                {
                    Checksum = 0xFF;
                }
                else
                {
                    // The XOR including the received checksum byte is 0 exactly when that byte
                    // equals the XOR of the rest.
                    for (int i = Preamble_Cnt; i < End_Of_Data; i++)
                    {
                        Checksum ^= data[i];
                    }
                }





                // Shows every received byte, including any noise before the frame.
                ReportString = "RX: [ ";
                for (int i = 0; i < data.Length; i++)
                {
                    ReportString += data[i].ToString("X2") + " ";
                }

                ReportString += " ] ";
                if (debug)
                {
                    string temp_data = "Input_data :[ ";
                    for (int i = 0; i < data.Length; i++)
                    {
                        temp_data += data[i].ToString("X2") + " ";
                    }
                    temp_data += "]\n";
                    temp_data += "PreambleCnt = ";
                    temp_data += Preamble_Cnt.ToString() + " \n";
                    temp_data += "CheckSum = ";
                    temp_data += Checksum.ToString("X2") + " \n";
                    LogWrite_data(temp_data);
                }
                if (Checksum == 0)
                {
                    if (debug)
                    {
                        LogWrite_data("Done\r\n\r\n");
                    }

                    _POLLING addr = _POLLING.Polling_addres;

                    if ((data[Preamble_Cnt] & 0x80) == 0x80)
                    {
                        addr = _POLLING.Unique_addres;
                    }


                    Decode.Check = true;
                    //Polling Address
                    if (addr == _POLLING.Polling_addres)
                    {
                        // Data starts after the two status bytes and ends before the checksum, the
                        // byte before End_Of_Data. Bytes received after it are not data.
                        for (int i = Preamble_Cnt + 6; i < End_Of_Data - 1; i++)
                        {
                            Data_received.Add(data[i]);
                        }
                        // DataSize is the device's count, which includes the two status bytes, so
                        // for a complete frame it is two more than InData.Length.
                        Decode.CMD = data[Preamble_Cnt + 2];
                        Decode.DataSize = data[Preamble_Cnt + 3];
                        Decode.Status1 = data[Preamble_Cnt + 4];
                        Decode.Status2 = data[Preamble_Cnt + 5];
                        Decode.InData = Data_received.ToArray();
                        Decode.isDone = true;
                    }
                    else
                    //Unique addres
                    {
                        for (int i = Preamble_Cnt + 10; i < End_Of_Data - 1; i++)
                        {
                            Data_received.Add(data[i]);
                        }
                            Decode.CMD = data[Preamble_Cnt + 6];
                        Decode.DataSize = data[Preamble_Cnt + 7];
                        Decode.Status1 = data[Preamble_Cnt + 8];
                        Decode.Status2 = data[Preamble_Cnt + 9];
                        Decode.InData = Data_received.ToArray();
                        Decode.isDone = true;
                    }
                    return Decode;
                }
                else
                {
                    if (debug)
                    {
                        LogWrite_data("Error\r\n\r\n");
                    }

                    // A reply with a wrong checksum is reported with Check false and the HART
                    // communication error 0x88 (checksum), so no caller reads its data.
                    Decode.isDone = true;
                    Decode.Status1 = (byte)(_STATUS_2.COMMUNICATION_ERR | _STATUS_2.CHECKSUMM_ERR);
                    return Decode;

                }
            }
            catch
            {
                // An index outside data, such as an empty buffer after a timeout, ends here with
                // the default result, isDone false.
                isDone = false;
                return Decode;
            }
        }



        /// <summary>
        /// Метод преобразования компактных 6-ти битных строк в 8-ми битный вывод
        /// </summary>
        /// <param name="data">коготкие строки из пакета</param>
        /// <returns>строка типа string</returns>
        public string DecodeString(byte[] data)
        {
            // Every three bytes hold four six-bit characters. Values below 32 get 64 added, so 1
            // becomes 'A' and 32 stays ' '; bytes 04 20 C4 decode to "ABCD".
            List<char> output = new List<char>();
            byte Sym = 0;
            // Fewer than three bytes make no full group and give an empty string.
            if (data.Length < 3)
            {
                return "";
            }

            else
            {
                // Rounded down to a multiple of three, so one or two trailing bytes are ignored.
                int Loop_Cnt = data.Length - data.Length%3;
                for (int i = 0; i < Loop_Cnt - 2; i += 3)
                {
                    Sym = (byte)((data[i] >> 2) & 63);
                    if (Sym < 32)
                    {
                        Sym += 64;
                        output.Add((char)Sym);
                    }
                    else
                    {
                        output.Add((char)Sym);
                    }
                    // Low two bits of the first byte and high four of the second.
                    Sym = (byte)(((data[i] << 4) & 63) | ((data[i + 1] >> 4) & 63));

                    if (Sym < 32)
                    {
                        Sym += 64;
                        output.Add((char)Sym);
                    }
                    else
                    {
                        output.Add((char)Sym);
                    }

                    // Low four bits of the second byte and high two of the third.
                    Sym = (byte)(((data[i + 1] << 2) & 63) | ((data[i + 2] >> 6) & 63));

                    if (Sym < 32)
                    {
                        Sym += 64;
                        output.Add((char)Sym);
                    }
                    else
                    {
                        output.Add((char)Sym);
                    }

                    
                    // Low six bits of the third byte.
                    Sym = (byte)((data[i + 2] & 63));
                    if (Sym < 32)
                    {
                        Sym += 64;
                        output.Add((char)Sym);
                    }
                    else
                    {
                        output.Add((char)Sym);
                    }                    
                }
                string outStr = new string(output.ToArray());
                return outStr;
            }

        }
        /// <summary>
        /// Метод преобразования 8ми битного вывода в 6-ти битные данные для записи в прибор
        /// </summary>
        /// <param name="Msg">строка для записи</param>
        /// <returns>массив собранных байт для записи</returns>
        public byte[] CodingString(string Msg)
        {
            // Packs four characters into three bytes, keeping each character's low six bits; a
            // last group shorter than four is padded with spaces (32). "ABCD" gives 04 20 C4, the
            // reverse of DecodeString.
            char[] m = Msg.ToCharArray();
            // cnt + cnt2 gives three bytes per started group of four: lengths 1, 2 and 3 each give
            // 3, and 5 gives 3 + 3 = 6.
            int cnt = ((m.Length * 3) / 4);
            int cnt2 = (((m.Length * 3) % 4));
            byte[] outs = new byte[cnt + cnt2];
            int index = 0;
            

            for (int i = 0; i < m.Length; i += 4)
            {
                // Casting char to byte keeps the low eight bits, of which only the low six are
                // packed.
                byte s1 = (byte)m[i];
                outs[index] = (byte)((s1 & 63) << 2);
                if ((i + 1) >= m.Length)
                {
                    s1 = 32;
                }
                else
                {
                    s1 = (byte)m[i + 1];
                }

                // The high two of the second character's six bits finish the first byte; its low
                // four start the second.
                outs[index] |= (byte)((s1 & 48) >> 4);

                outs[index + 1] |= (byte)((s1 & 15) << 4);

                if ((i + 2) >= m.Length)
                {
                    s1 = 32;
                }
                else
                {
                    s1 = (byte)m[i + 2];
                }

                // The third character splits: four bits into the second byte and two into the top
                // of the third.
                outs[index + 1] |= (byte)((s1 & 60) >> 2);

                outs[index + 2] |= (byte)((s1 << 6) & 255);

                if ((i + 3) >= m.Length)
                {
                    s1 = 32;
                }
                else
                {
                    s1 = (byte)m[i + 3];
                }


                // The fourth character fills the low six bits of the third byte.
                outs[index + 2] |= (byte)((s1 & 63));


                index += 3;
            }

            return outs;
        }

    }
}
