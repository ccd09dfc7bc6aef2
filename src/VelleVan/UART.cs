using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace VelleVan
{
    class UART
    {
        /// <summary>
        /// Public, so callers can use the port directly alongside these wrappers.
        /// </summary>
        public SerialPort myPort = new SerialPort();
        /// <summary>
        /// Supplies the localised strings stored in Globals.Exception.
        /// </summary>
        private Language Lang = new Language();

        #region UART Settings

        /// <summary>
        /// Opens COM port.
        /// </summary>
        /// <param name="Name">COM Port name.</param>
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int OpenPort(string Name)
        {
            try
            {

                // Buffer sizes and timeouts are set before Open because SerialPort rejects a
                // buffer size change on an open port. A port that is already open makes Open
                // throw, which returns -1.
                myPort.PortName = Name;
                myPort.BaudRate = 115200;
                myPort.ReadBufferSize = 8142;
                myPort.WriteBufferSize = 1024 ;
                // 50 ms bounds ReadByte, ReadChar, ReadLine and Write. BytesToRead polling is not
                // bounded by it.
                myPort.ReadTimeout = 50;
                myPort.WriteTimeout = 50;

                //Open the Port
                myPort.Open();

                return 1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Check if COM port is open.
        /// </summary>
        /// <returns>
        /// 1: Port is open.
        /// -1: Port is close or any error.
        ///</returns>
        public int Is_Port_Open()
        {
            try
            {

                // Any exception is reported the same as a closed port.
                if (myPort.IsOpen == true)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }

            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Close COM port.
        /// </summary>
        public void ClosePort()
        {
            myPort.Close();
        }

        /// <summary>
        /// Clean Port Stream.
        /// </summary>
        public void Flush()
        {
            try
            {
                // Errors here are swallowed, so calling this on a closed port has no effect and
                // reports nothing.
                myPort.BaseStream.Flush();
            }
            catch
            {
            }
        }

        #endregion

        #region Tx Data

        /// <summary>
        /// Send an array of chars. 
        /// </summary>
        /// <param name="Output">Array of char to Send.</param>
        /// <param name="Offset">Not used; sending always starts at the beginning of Output.</param>
        /// <param name="Size">Number of bytes to send.</param>
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int Send_Data(byte[] Output, int Offset, int Size)
        {

            try
            {
                // Offset is ignored. Bytes 0 to Size-1 of Output are always written. A write that
                // cannot finish within 50 ms raises TimeoutException.
                myPort.Write(Output, 0, Size);
                return 1;
            }
            catch (System.IO.IOException)
            {
                // Each catch stores a localised message in Globals.Exception before returning -1,
                // so the caller can show why the call failed.
                Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                return -1;
            }
            catch (System.InvalidOperationException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                return -1;
            }
            catch (System.UnauthorizedAccessException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                return -1;
            }
            catch (System.TimeoutException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_TimeoutException);
                return -1;
            }

        }

        #endregion

        #region Rx Data
        /// <summary>
        /// Read Device version.
        /// </summary>        
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int Read_Device_Data()
        {
            try
            {
                // The line is discarded. With the 50 ms ReadTimeout, a device that sends no
                // newline in time gives -1 through the catch-all.
                myPort.ReadLine();
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Receive all existent bytes in the input buffer.
        /// </summary>        
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int Read_Data()
        {
            // Blocks until at least one byte is present, so this never returns 1 on an empty
            // buffer.
            if (Check_for_Available_Data() == -1)
            {
                return -1;
            }
            try
            {
                // The returned text is discarded, so this only drains whatever has already
                // arrived.
                myPort.ReadExisting();
                return 1;
            }
            catch
            {
                return -1;
            }

        }


        /// <summary>
        /// Spins until at least one byte is buffered. Any exception ends the wait with -1, and
        /// Globals.Exception is left unchanged.
        /// </summary>
        private int Check_for_Available_Data()
        {
            int Available = 0;
            do
            {
                try
                {
                    if (myPort.BytesToRead > 0)
                    {
                        Available = 1;
                        break;
                    }
                }
                catch
                {
                    Available = -1;
                    break;
                }
            } while (Available == 0);

            return Available;
        }


        /// <summary>
        /// Read EEPRon bytes in the input buffer.
        /// </summary>
        /// <param name="Input">Array of char to Receive.</param>
        /// <param name="Offset">The zero-based byte offset in the Buffer parameter at which to begin Start.</param>
        /// <param name="Size">Number of bytes to receive.</param>
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int Read_Eeprom_Data(byte[] Input, int Offset, int Size)
        {
            if (Wait_for_Data(Size) == -1)
            {
                return -1;
            }
            try
            {
                // Wait_for_Data has already made sure Size bytes are buffered, so this Read does
                // not wait on the device.
                myPort.Read(Input, Offset, Size);
                return 1;
            }
            catch
            {
                return -1;
            }

        }

        /// <summary>
        /// Receive bytes in the input buffer in AUTO Trigger.
        /// </summary>
        /// <param name="Input">Array of char to Receive.</param>
        /// <param name="Offset">The zero-based byte offset in the Buffer parameter at which to begin Start.</param>
        /// <param name="Size">Number of bytes to receive.</param>
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int Auto_Trigger_Data_Received(byte[] Input, int Offset, int Size)
        {

            // The marker byte must be consumed before waiting, so the Size bytes counted
            // afterwards are the ones that follow it.
            if (Oscilloscope_Read_Byte() == -1)
            {
                return -1;
            }
            if (Wait_for_Data(Size) == -1)
            {
                return -1;
            }
            try
            {
                myPort.Read(Input, Offset, Size);
            }
            catch (System.IO.IOException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                return -1;
            }
            catch (System.InvalidOperationException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                return -1;
            }
            catch (System.UnauthorizedAccessException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Blocks with no time limit until at least Size bytes are buffered. A Size of zero or less
        /// returns 1 on the first pass. Every error is recorded in Globals.Exception and returns
        /// -1.
        /// </summary>
        private int Wait_for_Data(int Size)
        {
            int Available = 0;
            do
            {
                try
                {
                    if (myPort.BytesToRead >= Size)
                    {
                        Available = 1;
                    }
                }
                catch (System.IO.IOException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                    Available = -1;
                }
                catch (System.InvalidOperationException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                    Available = -1;
                }
                catch (System.UnauthorizedAccessException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                    Available = -1;
                }
            } while (Available == 0);

            return Available;
        }

        /// <summary>
        /// Receive bytes in the input buffer in NORMAL Trigger.
        /// </summary>
        /// <param name="Input">Array of char to Receive.</param>
        /// <param name="Offset">The zero-based byte offset in the Buffer parameter at which to begin Start.</param>
        /// <param name="Size">Number of bytes to receive.</param>
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int Normal_Trigger_Data_Received(byte[] Input, int Offset, int Size)
        {
            int Result = 0;

            // Unlike auto trigger, this does not wait. Check_Data returns 0 when fewer than Size
            // bytes are buffered, and that 0 is passed back so the caller can poll again. The
            // count includes the marker, which is read only after the check.
            Result = Check_Data(Size);
            if (Result == 1)
            {
                if (Oscilloscope_Read_Byte() == -1)
                {
                    return -1;
                }

                try
                {
                    myPort.Read(Input, Offset, Size);
                }
                catch (System.IO.IOException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                    return -1;
                }
                catch (System.InvalidOperationException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                    return -1;
                }
                catch (System.UnauthorizedAccessException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                    return -1;
                }

                return 1;
            }

            return Result;

        }

        /// <summary>
        /// Check input buffer for Nomal Trigger.
        /// </summary>
        /// <param name="Size">Number of bytes to receive.</param>
        /// <returns>
        /// 1: Available.
        /// 0: Not Available.
        /// -1: Any error.
        ///</returns>
        private int Check_Data(int Size)
        {
            int Available = 0;

            try
            {
                if (myPort.BytesToRead >= Size)
                {
                    Available = 1;
                }
                else
                {
                    Available = 0;
                }
            }
            catch (System.IO.IOException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                Available = -1;
            }
            catch (System.InvalidOperationException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                Available = -1;
            }
            catch (System.UnauthorizedAccessException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                Available = -1;
            }

            return Available;
        }

        /// <summary>
        /// Receive bytes in the input buffer in SCAN Mode.
        /// </summary>
        /// <param name="Input">Array of char to Receive.</param>
        /// <param name="Offset">The zero-based byte offset in the Buffer parameter at which to begin Start.</param>
        /// <param name="Size">Number of bytes to receive.</param>
        /// <returns>
        /// 1: Success.
        /// -1: Any error.
        ///</returns>
        public int Scan_Mode_Receive_Data(byte[] Input, int Offset, int Size)
        {
            // Waits without a time limit until Size bytes are buffered, then reads them in one
            // call.
            if (Scan_Mode_Check_Input_Buffer(Size) == -1)
            {
                return -1;
            }

            try
            {
                myPort.Read(Input, Offset, Size);
            }
            catch (System.IO.IOException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                return -1;
            }
            catch (System.InvalidOperationException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                return -1;
            }
            catch (System.UnauthorizedAccessException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Check for data in input buffer for Scan Mode.
        /// </summary>
        /// <param name="Size">Number of bytes to receive.</param>
        /// <returns>
        /// 1: Available.
        /// -1: Any error.
        ///</returns>
        private int Scan_Mode_Check_Input_Buffer(int Size)
        {
            int Available = 0;
            do
            {
                try
                {
                    if (myPort.BytesToRead >= Size)
                    {
                        Available = 1;
                        break;
                    }
                }
                catch (System.IO.IOException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                    Available = -1;
                    break;
                }
                catch (System.InvalidOperationException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                    Available = -1;
                    break;
                }
                catch (System.UnauthorizedAccessException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                    Available = -1;
                    break;
                }
            } while (Available == 0);

            return Available;

        }

        /// <summary>
        /// Receive a synchronous character from the buffer.
        /// </summary>        
        /// <returns>
        /// >Indexed position ofcommand and attacted parameters: Success.
        /// -1: Any error.
        ///</returns>
        public int Read_Char()
        {
            int cmdIndex = 0;
            try
            {
                // ReadChar gives a non-negative character code, so -1 always means an error whose
                // message is in Globals.Exception, including a 50 ms timeout.
                cmdIndex = myPort.ReadChar();
                return cmdIndex;
            }
            catch (System.IO.IOException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                return -1;
            }
            catch (System.InvalidOperationException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                return -1;
            }
            catch (System.UnauthorizedAccessException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                return -1;
            }
            catch (System.TimeoutException)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_TimeoutException);
                return -1;
            }

        }

        /// <summary>
        /// Read first possible character.
        /// </summary>
        /// <returns>
        /// i: Success.
        /// -1: Any error.
        ///</returns>
        private int Oscilloscope_Read_Byte()
        {
            int b = 0;
            do
            {
                try
                {
                    // Bytes before the marker are read and dropped, so any data ahead of it is
                    // lost. On success the method returns 0x44; it returns -1 only when an I/O,
                    // state or access error ends the loop.
                    b = myPort.ReadByte();
                    if (b == 0x44)
                    {
                        //'D'
                        break;
                    }
                }
                catch (System.IO.IOException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_IOException);
                    b = -1;
                    break;
                }
                catch (System.InvalidOperationException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_InvalidOperationException);
                    b = -1;
                    break;
                }
                catch (System.UnauthorizedAccessException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_UnauthorizedAccessException);
                    b = -1;
                    break;
                }
                catch (System.TimeoutException)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_TimeoutException);
                }
            } while (true);

            return b;
        }

        #endregion
    }
}
