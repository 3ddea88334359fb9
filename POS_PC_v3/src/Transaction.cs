using System;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Reflection;
using System.IO.Ports;
using System.Threading;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace POS_PC_v3
{
    public class Transaction
    {
        POS_PC.SimpleLogger _logger;
        Connection connectInfo = new Connection();

        private static readonly char[] Punctuation = "؟?!@#$%^&*(){}|\\<>-_=+.,~‘’“”\"':;،؛«»¸´-".ToCharArray();

        public Transaction(Connection conn_Info)
        {
            connectInfo = conn_Info;
        }

        public Transaction(Connection conn_Info, POS_PC.SimpleLogger logger)
        {
            connectInfo = conn_Info;
            _logger = logger;
        }

        //--------------------------------------------------------------
        bool IsPosPcCommuConfigOK(string InputCommu)
        {
            try
            {
                // Accepts "SERIAL" or "TCP/IP" in any case. A null input throws on Length and
                // returns false.
                if (InputCommu.Length == 0)
                    return false;
                if ((InputCommu.ToUpper() == "SERIAL".ToUpper())
                   || (InputCommu.ToUpper() == "TCP/IP".ToUpper()))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //--------------------------------------------------------------
        bool TCP_SocketPortNumberValidity(string InputPortNumber)
        {
            try
            {
                // A valid port has 4 or 5 digits and a value of at least 1024. ToUInt16 rejects
                // values above 65535, for example "70000", by throwing, which returns false.
                if (InputPortNumber.Length < 4 || InputPortNumber.Length > 5)
                {
                    return false;
                }
                UInt16 temp = Convert.ToUInt16(InputPortNumber);
                if (temp < 1024)
                    return false;
                else
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //--------------------------------------------------------------
        bool TimeoutValidity(int InputTimeout)
        {
            // Timeout in milliseconds, from 2000 to 600000 (2 seconds to 10 minutes).
            if (InputTimeout < 2000 || InputTimeout > 600000)
                return false;
            else
                return true;
        }
        //--------------------------------------------------------------
        bool PortNameValidity(string InputPortName)
        {
            if (InputPortName.Length == 0)
                return false;
            else
                return true;
        }
        //--------------------------------------------------------------
        bool AmountValidity(string InputAmount)
        {
            Int64 tempValue;
            int k;
            int digit;

            try
            {
                // An amount must be 1 to 12 digits and not zero. Each character is parsed alone so
                // that any non-digit throws and returns false. For example, "0000" is rejected and
                // "0150" is accepted.
                if (InputAmount.Length == 0)
                    return false;

                if (InputAmount.Length > 12)
                    return false;

                for (k = 0; k < InputAmount.Length; k++)
                    digit = Int32.Parse(InputAmount[k].ToString());

                tempValue = Convert.ToInt64(InputAmount);
                if (tempValue == 0)
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //--------------------------------------------------------------
        bool PayerIDValidity(string InputPayerID)
        {
            int j;
            int digit;
            try
            {
                // PayerID is optional, so an empty string is accepted. Otherwise it must be 3 to
                // 31 digits and not all zeros. For example, "000" is rejected and "007" is
                // accepted.
                if (InputPayerID.Length == 0)
                    return true;

                if (InputPayerID.Length < 3 || InputPayerID.Length > 31)
                {
                    return false;
                }

                //چک کشک
                for (j = 0; j < InputPayerID.Length; j++)
                    digit = Int32.Parse(InputPayerID[j].ToString());

                // Walks the leading zeros and fails only if they reach the last character, meaning
                // the whole id is zeros.
                for (j = 0; j < InputPayerID.Length; j++)
                {
                    if (InputPayerID[j] == '0')
                    {
                        if (InputPayerID[j] == '0' && j == (InputPayerID.Length - 1))
                            return false;
                    }
                    else
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //--------------------------------------------------------------
        bool AccountIDValidity(string InputAccountID)
        {
            int j;
            int digit;
            try
            {
                // AccountID is required: 1 to 20 digits, not all zeros.
                if (InputAccountID.Length == 0)
                    return false;

                if (InputAccountID.Length > 20)
                {
                    return false;
                }

                //چک کشک
                for (j = 0; j < InputAccountID.Length; j++)
                    digit = Int32.Parse(InputAccountID[j].ToString());

                for (j = 0; j < InputAccountID.Length; j++)
                {
                    if (InputAccountID[j] == '0')
                    {
                        if (InputAccountID[j] == '0' && j == (InputAccountID.Length - 1))
                            return false;
                    }
                    else
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //--------------------------------------------------------------
        bool BillIdValidity(string InputBillId)
        {
            Int64 tempValue;
            int k;
            int digit;

            try
            {
                // BillID must be at least 6 digits and not zero. More than 19 digits overflows
                // Int64 and returns false.
                if (InputBillId.Length < 6)
                    return false;

                for (k = 0; k < InputBillId.Length; k++)
                    digit = Int32.Parse(InputBillId[k].ToString());

                tempValue = Convert.ToInt64(InputBillId);
                if (tempValue == 0)
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //--------------------------------------------------------------
        bool PayIdValidity(string InputPayId)
        {
            Int64 tempValue;
            int k;
            int digit;

            try
            {
                if (InputPayId.Length < 6)
                    return false;

                for (k = 0; k < InputPayId.Length; k++)
                    digit = Int32.Parse(InputPayId[k].ToString());

                tempValue = Convert.ToInt64(InputPayId);
                if (tempValue == 0)
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //--------------------------------------------------------------
        bool ReferenceNumberValidity(string InputReferenceNumber)
        {
            int j;
            int digit;

            try
            {
                // Reference number is 1 to 18 digits, not all zeros.
                if (InputReferenceNumber.Length == 0)
                    return false;

                if (InputReferenceNumber.Length > 18)
                {
                    return false;
                }

                //چک کشک
                for (j = 0; j < InputReferenceNumber.Length; j++)
                    digit = Int32.Parse(InputReferenceNumber[j].ToString());

                for (j = 0; j < InputReferenceNumber.Length; j++)
                {
                    if (InputReferenceNumber[j] == '0')
                    {
                        if (InputReferenceNumber[j] == '0' && j == (InputReferenceNumber.Length - 1))
                            return false;
                    }
                    else
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //--------------------------------------------------------------
        bool multiPayment_AccountIDValidity(string InputAccountID)
        {
            int j;
            int digit;
            try
            {
                // An account in a split payment is 1 to 10 digits, not all zeros, which is shorter
                // than the 20 allowed for a single payment.
                if (InputAccountID.Length == 0)
                    return false;

                if (InputAccountID.Length > 10)
                {
                    return false;
                }

                //چک کشک
                for (j = 0; j < InputAccountID.Length; j++)
                    digit = Int32.Parse(InputAccountID[j].ToString());

                for (j = 0; j < InputAccountID.Length; j++)
                {
                    if (InputAccountID[j] == '0')
                    {
                        if (InputAccountID[j] == '0' && j == (InputAccountID.Length - 1))
                            return false;
                    }
                    else
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //--------------------------------------------------------------
        bool multiPayment_AmountValidity(string InputAmount)
        {
            Int64 tempValue;
            int k;
            int digit;

            try
            {
                if (InputAmount.Length == 0)
                    return false;

                // A split-payment amount is 1 to 10 digits and not zero.
                if (InputAmount.Length > 10)
                    return false;

                for (k = 0; k < InputAmount.Length; k++)
                    digit = Int32.Parse(InputAmount[k].ToString());

                tempValue = Convert.ToInt64(InputAmount);
                if (tempValue == 0)
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //--------------------------------------------------------------
        Result.return_codes CheckCommuType()
        {
            Result.return_codes return_code = Result.return_codes.RET_OK;

            // This reads the static setting, not the Connection passed to the constructor, which
            // is shared through static fields anyway.
            string POS_PC_CommunicationType = Connection.POSPC_CommunicationType;
            //بررسی نوع ارتباط با دستگاه 
            if (!IsPosPcCommuConfigOK(POS_PC_CommunicationType))       //نوع ارتباط
            {
                return Result.return_codes.ERR_PC_INVALID_POSPC_COMMUNICATION_TYPE;
            }
            else
            {
                if (POS_PC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())     //اگر ارتباط از طریق کابل اترنت باشد
                {
                    // Only the port is checked for TCP. The IP address and the socket timeout are
                    // not validated.
                    string temp = Connection.POS_IpPort.PORT.ToString();
                    if (!TCP_SocketPortNumberValidity(temp))
                    {
                        return Result.return_codes.ERR_PC_INVALID_INPUT_TCP_SOCKET_PORT;
                    }
                }
                else                                        //ارتباط از طریق درگاه آر اس 232
                {
                    if (!PortNameValidity(Connection.PC_PORT.PortName))
                    {
                        return Result.return_codes.ERR_PC_INVALID_INPUT_PORTNAME;
                    }
                    // Only the serial read timeout is range-checked. The TCP read timeout is not.
                    if (!TimeoutValidity(Connection.PC_PORT.ReadTimeout))
                    {
                        return Result.return_codes.ERR_PC_INVALID_INPUT_TIMEOUT;
                    }
                }
                return return_code;
            }
        }

        //--------------------------------------------------------------
        void SerialPortClose(SerialPort POS_Serial_Port)
        {
            try
            {
                // Buffers are discarded before Close so stale bytes are not seen by the next
                // exchange. Any error, such as a port already closed, is ignored.
                POS_Serial_Port.DiscardInBuffer();
                POS_Serial_Port.DiscardOutBuffer();
                POS_Serial_Port.Close();
            }
            catch (Exception)
            {
            }
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// تابع بررسی کد خطای بازگشت داده شده از کتابخانه دستگاه
        /// </summary>
        /// <param name="retCode"></param>
        /// <returns></returns>
        public bool IS_FATAL_ERROR(Result.return_codes retCode)
        {
            // These codes count as not fatal. Every other code, RET_OK included, reports true, and
            // the TCP paths then shut the client down.
            if (retCode == Result.return_codes.ERR_POS_INVALID_INPUT_ACCOUNTID
                || retCode == Result.return_codes.ERR_POS_INVALID_INPUT_PAYERID
                || retCode == Result.return_codes.ERR_POS_INVALID_INPUT_AMOUNT
                || retCode == Result.return_codes.ERR_POS_INVALID_INPUT_REFRENCE_NUMBER
                || retCode == Result.return_codes.ERR_POS_INVALID_INPUT_BILL_ID
                || retCode == Result.return_codes.ERR_POS_INVALID_INPUT_PAYMENT_ID
                || retCode == Result.return_codes.ERR_POS_INVALID_INPUT_ADDITIONALDATA
                || retCode == Result.return_codes.ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT
                || retCode == Result.return_codes.ERR_POS_UNCONFIRM_REC_DATA
                || retCode == Result.return_codes.RET_OK_RequestID)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Reads packed BCD, two digits per byte, most significant first. For example, {0x12, 0x34}
        /// gives 1234. Nibbles above 9 are not rejected, so 0x1A adds 1*10+10.
        /// </summary>
        private long ConverBCDtoDecimal(byte[] BCD_Value)
        {
            long SenseVal = 0;
            byte iByte;
            for (int ByteIndex = 0; ByteIndex < BCD_Value.Length; ByteIndex++)
            {
                iByte = BCD_Value[ByteIndex];
                int temp1 = (int)(iByte >> 4);
                int temp2 = (int)(iByte & 0x0F);
                SenseVal = SenseVal * 100 + temp1 * 10 + temp2;
            }
            return SenseVal;
        }

        //---------------------------------------------------
        // Function   : ByteArray2BCD(byte[] inArray)
        // Use        : convert byte array dec(bin) data to BCD(bin) data
        //---------------------------------------------------
        private static byte[] ByteArray2BCD(byte[] inArray)
        {
            // An odd number of digits gets a leading zero, so "123" packs as 0x01 0x23 rather than
            // 0x12 0x30.
            int len = inArray.Length;

            if (len % 2 != 0)
                len = len + 1;

            byte[] dataInArray = new byte[len];

            if (inArray.Length % 2 != 0)
                Array.Copy(inArray, 0, dataInArray, 1, inArray.Length);
            else
                Array.Copy(inArray, 0, dataInArray, 0, inArray.Length);

            // Only the low nibble of each input byte is kept, which turns the ASCII digits '0' to
            // '9' into 0 to 9. A character whose low nibble is above 9 makes the method return
            // null.
            for (int i = 0; i < dataInArray.Length; i++)
                dataInArray[i] = (byte)(dataInArray[i] & 0x0f);

            byte[] HexInArray = new byte[len / 2];
            for (int i = 0; i < HexInArray.Length; i++)
            {
                int high = dataInArray[i * 2] << 4;
                int low = dataInArray[i * 2 + 1] & 0x0f;

                if (dataInArray[i * 2] > 0x09 || dataInArray[i * 2 + 1] > 0x09
                    || dataInArray[i * 2] < 0 || dataInArray[i * 2 + 1] < 0)
                    return null;

                HexInArray[i] = (byte)(high | low);
            }
            return HexInArray;
        }


        //---------------------------------------------------
        // Function   : BCD2ByteArray(byte[] inArray)
        // Use        : convert byte array BCD(bin) data to dec(bin) data 
        //---------------------------------------------------
        private static byte[] BCD2ByteArray(byte[] inArray)
        {
            // Splits each byte into two digit values, high nibble first. For example, 0x12 0x34
            // gives {1, 2, 3, 4}. Any nibble above 9 returns null.
            byte[] outArray = new byte[inArray.Length * 2];

            for (int i = 0; i < inArray.Length; i++)
            {
                int high = inArray[i] >> 4;
                int low = inArray[i] & 0x0f;

                if (high > 0x09 || low > 0x09 || high < 0 || low < 0)
                    return null;

                outArray[i * 2] = (byte)high;
                outArray[i * 2 + 1] = (byte)low;
            }
            return outArray;
        }


        //---------------------------------------------------
        // Function   : Hexstr_HexBytes2Binary(byte[] inArray)
        // Use        : convert Hex(str) to Hex(bin)
        //---------------------------------------------------
        private static byte[] Hexstr_HexBytes2Binary(byte[] inArray)
        {
            // Takes the low nibble of each character as one hex digit, so only '0' to '9' give
            // their own value. For example, ASCII "1234" gives 0x12 0x34. An odd length returns
            // null.
            if (inArray.Length % 2 != 0)
                return null;
            else
            {
                byte[] outArray = new byte[inArray.Length / 2];
                for (int i = 0; i < inArray.Length; i++)
                {
                    int high = (inArray[i] & 0x0f) << 4;
                    // The pre-increment consumes the second character of the pair, so together
                    // with the loop's i++ the index moves two places per byte.
                    int low = inArray[++i] & 0x0f;

                    if (high > 0xF0 || low > 0x0F || high < 0 || low < 0)
                        return null;

                    outArray[i / 2] = (byte)(high | low);
                }
                return outArray;
            }
        }


        private Result ExtractReceiveBytes(byte[] inRecData, string inTransPCode)
        {
            Result rsult = new Result();
            rsult.SerialTransaction = "000000";
            rsult.TraceNumber = "0000000000000";
            rsult.TransactionDate = "0000000000";
            rsult.TransactionTime = "00000";
            rsult.PAN = "000000***0000";
            rsult.TerminalNo = "00000000";
            rsult.AccountNo = "00000000000000";
            rsult.ReasonCode = "";
            rsult.RequestId = "";
            rsult.Amount = "";
            rsult.AccountSaleCreadit = "";

            string SerialTransaction = "000000";
            string TraceNumber = "000000000000";
            string TransactionDate = "0000000000";
            string TransactionTime = "00000";
            string LastPAN = "";
            string _pan = "000000***0000";
            string TerminalNo = "00000000";
            string AccountNo = "00000000000000";
            string PcID = "00000000000000";
            string ReasonCode = "";
            string RequestID = "";
            string Amount = "";
            string SaleCreadit = "";

            Result.return_codes tempResult = Result.return_codes.ERR_POS_PC_OTHER;

            int timeoutTryCnt = 0;

            int i;
            string buf = "";
            byte _id;
            byte _le = 0;
            byte[] _val = null;
            byte[] _valbcd = null;
            UInt16 _ut = 0;

            if (_logger != null)
                _logger.Info(MethodBase.GetCurrentMethod().Name + " (inRecData) : " + BitConverter.ToString(inRecData) + " ");
            try
            {
                byte[] rcvdData = new byte[inRecData.Length];
                for (i = 0; i < inRecData.Length; i++)
                    rcvdData[i] = inRecData[i];

                // Check Lenght Data
                buf = "";
                // The first four bytes are ASCII digits giving the total frame length, counting
                // the four digits themselves and the two CRC bytes. For example, "0032" means a
                // 32-byte frame. A length that does not match the bytes actually received returns
                // 101 before any parsing happens.
                for (i = 0; i < 4; i++)
                {
                    buf += Convert.ToChar(rcvdData[i]).ToString();
                }
                timeoutTryCnt = Convert.ToInt32(buf);

                if (timeoutTryCnt != rcvdData.Length)
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_REC_SIZE;
                    return rsult;
                }
                //CRC
                byte[] CRC_Data = new byte[2];
                // The last two bytes of the frame are the CRC. They are compared byte by byte with
                // BitConverter.GetBytes of the computed value, so both sides must use the same
                // byte order as the sending code.
                int temp_cnt = timeoutTryCnt - 2;
                int slip;
                int CRC_ln;
                for (i = 0, slip = temp_cnt; slip < timeoutTryCnt; slip++)
                {
                    CRC_Data[i] = rcvdData[slip];
                    i++;
                }

                int tlv_ln = 0;
                /********** CRC *************/
                byte[] Oth_CRCData = new byte[2];
                try
                {
                    CRCTool crcTool = new CRCTool();
                    // The CRC covers only the TLV body, meaning everything between the four-digit
                    // length prefix and the two CRC bytes. A frame shorter than six bytes gives a
                    // negative size here and ends in 175.
                    tlv_ln = rcvdData.Length - 4 - 2;
                    byte[] tempData = new byte[tlv_ln];
                    for (slip = 4, i = 0; i < tlv_ln; i++)
                    {
                        tempData[i] = rcvdData[slip];
                        slip++;
                    }
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    _ut = new UInt16();
                    _ut = (UInt16)crcTool.crctablefast(tempData);
                    Oth_CRCData = BitConverter.GetBytes(_ut);
                }
                catch (Exception)
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    return rsult;
                }
                try
                {
                    if (Oth_CRCData.Length == CRC_Data.Length)
                    {
                        for (int b = 0; b < Oth_CRCData.Length; b++)
                        {
                            if (Oth_CRCData[b] == CRC_Data[b])
                                continue;
                            else
                            {
                                rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                                return rsult;
                            }
                        }
                    }
                    else
                    {
                        rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                        return rsult;
                    }
                }catch (Exception)
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                    return rsult;
                }
                /***********************/
                // tlv Data
                CRC_ln = timeoutTryCnt - 4 - 2;
                byte[] recString = new byte[CRC_ln];
                for (slip = 4, i = 0; i < CRC_ln; i++)
                {
                    recString[i] = rcvdData[slip];
                    slip++;
                }

                i = 0;
                // The body is a run of tag, one length byte, then value. Each case below consumes
                // exactly that many bytes. A tag that is not listed advances past the tag byte
                // only, so its length and value bytes are then read as further tags.
                while (i < recString.Length)
                {
                    _id = 0;
                    _id = recString[i];
                    i++;
                    // A length byte that runs past the end of the body throws
                    // IndexOutOfRangeException, and the outer catch turns it into 200.
                    switch (_id)
                    {
                        case 0xC0:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            ReasonCode = buf;
                            break;
                        case 0xC1:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            // BCD2ByteArray returns null when any nibble is above 9. The loop
                            // below then throws, and the outer catch reports 200.
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                // Each BCD digit becomes one decimal character. For example, bytes
                                // 0x00 0x12 0x34 give "001234", and leading zeros stay until the
                                // Int64.Parse calls after the loop.
                                buf += _ut.ToString();
                            }
                            SerialTransaction = buf;
                            break;
                        case 0xC2:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            TraceNumber = buf;
                            break;
                        case 0xC3:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            TransactionDate = buf;
                            break;
                        case 0xC4:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            TransactionTime = buf;
                            break;
                        case 0xC5:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            // PAN pieces keep every digit, including leading zeros, because they
                            // are never passed through a numeric parse.
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                buf += _valbcd[slip].ToString();
                            }
                            _pan = buf;
                            break;
                        case 0xC6:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                buf += _valbcd[slip].ToString();
                            }
                            LastPAN = buf;
                            break;
                        case 0xC7:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            TerminalNo = buf;
                            break;
                        case 0xC8:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            AccountNo = buf;
                            break;
                        case 0xCB:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            // long.Parse then ToString drops leading zeros. For example,
                            // "000150000" becomes "150000".
                            SaleCreadit = long.Parse(buf).ToString();
                            break;
                        case 0xA2:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            // The terminal echoes the process code under tag 0xA2. A reply whose
                            // code differs from the one sent is rejected with 103 before the
                            // remaining tags are read.
                            if (UInt16.Parse(inTransPCode) != UInt16.Parse(buf))
                            {
                                rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_REC_PROCESS_CODE;
                                return rsult;
                            }
                            break;
                        case 0xA4:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            PcID = buf;
                            break;
                        case 0xE4:		// RequestID
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            rsult.ReqID = long.Parse(buf).ToString();
                            break;
                        case 0xB0:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            Amount = long.Parse(buf).ToString();
                            rsult.TotalAmount = long.Parse(buf).ToString();
                            break;
                        case 0xCA:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            rsult.DiscountAmount = long.Parse(buf).ToString();
                            break;
                        case 0xBA:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            RequestID = buf;
                            break;
                    }
                }

                // Fields whose tag never arrived keep their all-zero defaults, which parse to "0".
                rsult.SerialTransaction = Int64.Parse(SerialTransaction).ToString();
                rsult.TraceNumber = Int64.Parse(TraceNumber).ToString();
                rsult.PcID = PcID;
                rsult.TransactionDate = TransactionDate;
                rsult.TransactionTime = TransactionTime;
                // The PAN is the first part, then "***", then the last part, as in the
                // three-argument overload.
                rsult.PAN = _pan + "***" + LastPAN;
                rsult.RequestId = RequestID;
                // Amount is parsed only when a nonzero trace number arrived. If the trace number
                // is set but no 0xB0 tag came, Int64.Parse("") throws and the result is 200.
                if (rsult.TraceNumber != "0")
                {
                    rsult.Amount = Int64.Parse(Amount).ToString();
                }
                rsult.AccountNo = Int64.Parse(AccountNo).ToString();
                rsult.TerminalNo = Int64.Parse(TerminalNo).ToString();
                if (SaleCreadit.ToString().Length > 0)
                {
                    rsult.AccountSaleCreadit = Int64.Parse(SaleCreadit).ToString();
                }

                // With process code "ff", any request id in the reply ends the call with 177, and
                // the reason code is never examined.
                if (rsult.ReqID.ToString().Length > 0 && inTransPCode == "ff")
                {
                    rsult.ReturnCode = (int)Result.return_codes.RET_OK_RequestID;
                    return rsult;
                }

                // If no 0xC0 tag arrived, ReasonCode is empty and Substring throws, so the outer
                // catch returns 200. Only the first two characters of the reason code decide the
                // result.
                if (ReasonCode.Substring(0, 2) == "00")
                {
                    tempResult = Result.return_codes.RET_OK;
                }
                else if (ReasonCode.Substring(0, 2) == "OK")
                {
                    tempResult = Result.return_codes.RET_OK;
                }
                else if (ReasonCode.Substring(0, 2) == "NO")
                {
                    tempResult = Result.return_codes.ERR_POS_PC_OTHER;
                }
                else if (ReasonCode.Substring(0, 2) == "FE")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_DATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FB")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_AMOUNT;
                }
                else if (ReasonCode.Substring(0, 2) == "FT")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT;
                }
                else if (ReasonCode.Substring(0, 2) == "FC")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_PAYERID;
                }
                else if (ReasonCode.Substring(0, 2) == "FI")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_ADDITIONALDATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FL")
                {
                    tempResult = Result.return_codes.ERR_POS_UNCONFIRM_REC_DATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FU")
                {
                    tempResult = Result.return_codes.ERR_POS_USER_ABORT;
                }
                else if (ReasonCode.Substring(0, 2) == "FD")
                {
                    tempResult = Result.return_codes.ERR_POS_TO_SEND_TRANSACTION;
                }
                else if (ReasonCode.Substring(0, 2) == "FA")
                {
                    tempResult = Result.return_codes.ERR_POS_COMMUNICATION;
                }
                else if (ReasonCode.Substring(0, 2) == "FF")
                {
                    tempResult = Result.return_codes.ERR_POS_RESPONSE_RECEIVED_TOO_LATE;
                }
                else if (ReasonCode.Substring(0, 2) == "FH")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_ACCOUNTID;
                }
                else if (ReasonCode.Substring(0, 2) == "FG")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_BILL_ID;
                }
                else if (ReasonCode.Substring(0, 2) == "FP")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_PAYMENT_ID;
                }
                else if (ReasonCode.Substring(0, 2) == "FR")
                {
                    tempResult = Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FM")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_REFRENCE_NUMBER;
                }
                else if (ReasonCode.Substring(0, 2) == "FS")
                {
                    tempResult = Result.return_codes.ERR_POS_PC_OTHER;
                }
                else if (ReasonCode.Substring(0, 2) == "BB")
                {
                    tempResult = Result.return_codes.RET_POS_Busy;
                }
                else
                {
                    try
                    {
                        // Numeric codes 01 to 99 mean the host declined. The two digits are kept
                        // in ReasonCode for the caller. Text that is not numeric throws and maps
                        // to ERR_POS_PC_OTHER. A numeric value outside 1 to 99 leaves the initial
                        // ERR_POS_PC_OTHER in place.
                        if (Convert.ToInt16(ReasonCode.Substring(0, 2)) > 0 && Convert.ToInt16(ReasonCode.Substring(0, 2)) < 100)
                        {
                            rsult.ReasonCode = ReasonCode.Substring(0, 2);
                            tempResult = Result.return_codes.ERR_POS_FAILED_TRANSACTION;
                        }

                    }catch(Exception ex)
                    {
                        if (_logger != null)
                            _logger.Error(MethodBase.GetCurrentMethod().Name + " (Catch TransResult) : " + ex.Message + " ");
                        tempResult = Result.return_codes.ERR_POS_PC_OTHER;
                    }
                }

                // ReturnCode holds the enum's integer value, so callers can compare it with either
                // the enum or the literal numbers used elsewhere in this class.
                rsult.ReturnCode = (int)tempResult;
                return rsult;
            }
            catch (Exception ex)
            {
                if (_logger != null)
                    _logger.Error(MethodBase.GetCurrentMethod().Name + " (Catch Total) : " + ex.Message + " ");
                rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_OTHER;
                return rsult;
            }
        }

        /// <summary>
        /// Gives two uppercase hex characters per byte, high nibble first. For example, {0xAB,
        /// 0x01} gives "AB01".
        /// </summary>
        private static string ToHex(byte[] bytes)
        {
            char[] c = new char[bytes.Length * 2];
            byte b;
            for (int bx = 0, cx = 0; bx < bytes.Length; bx++, cx++)
            {
                b = ((byte)(bytes[bx] >> 4));
                c[cx] = (char)(b > 9 ? b - 10 + 0x41 : b + 0x30);
                b = ((byte)(bytes[bx] & 0x0F));
                c[++cx] = (char)(b > 9 ? b - 10 + 0x41 : b + 0x30);
            }

            return new string(c);
        }

        /// <summary>
        /// This overload reads the same frame layout as the two-argument one and also understands
        /// tags 0xC9, 0xD0 and 0xD1. The amount argument is not read.
        /// </summary>
        private Result ExtractReceiveBytes(byte[] inRecData, string inTransPCode, string inTransSendAmount)
        {
            Result rsult = new Result();
            rsult.SerialTransaction = "000000";
            rsult.TraceNumber = "0000000000000";
            rsult.TransactionDate = "0000000000";
            rsult.TransactionTime = "00000";
            rsult.PAN = "000000***0000";
            rsult.TerminalNo = "00000000";
            rsult.AccountNo = "00000000000000";
            rsult.ReasonCode = "";
            rsult.RequestId = "";
            rsult.Amount = "";
            rsult.AccountSaleCreadit = "";

            string SerialTransaction = "000000";
            string TraceNumber = "000000000000";
            string TransactionDate = "0000000000";
            string TransactionTime = "00000";
            string LastPAN = "";
            string _pan = "000000***0000";
            string TerminalNo = "00000000";
            string AccountNo = "00000000000000";
            string PcID = "00000000000000";
            string ReasonCode = "";
            string RequestID = "";
            string Amount = "";
            string SaleCreadit = "";
            string additionalData = "";
            string HashStatus = "";
            string AdditionalDataValue = "";
            string HashCard = "";

            Result.return_codes tempResult = Result.return_codes.ERR_POS_PC_OTHER;

            int timeoutTryCnt = 0;

            int i;
            string buf = "";
            byte _id;
            byte _le = 0;
            byte[] _val = null;
            byte[] _valbcd = null;
            UInt16 _ut = 0;
            // This buffer is replaced by an array of the exact body length once the length check
            // has passed.
            byte[] recString = new byte[1024];

            try
            {
                byte[] rcvdData = new byte[inRecData.Length];
                for (i = 0; i < inRecData.Length; i++)
                    rcvdData[i] = inRecData[i];

                // Check Lenght Data
                buf = "";
                for (i = 0; i < 4; i++)
                {
                    buf += Convert.ToChar(rcvdData[i]).ToString();
                }
                timeoutTryCnt = Convert.ToInt32(buf);

                if (timeoutTryCnt != rcvdData.Length)
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_REC_SIZE;
                    return rsult;
                }
                //CRC
                byte[] CRC_Data = new byte[2];
                int temp_cnt = timeoutTryCnt - 2;
                int slip;
                int CRC_ln;
                for (i = 0, slip = temp_cnt; slip < timeoutTryCnt; slip++)
                {
                    CRC_Data[i] = rcvdData[slip];
                    i++;
                }

                int tlv_ln = 0;
                /********** CRC *************/
                byte[] Oth_CRCData = new byte[2];
                try
                {
                    CRCTool crcTool = new CRCTool();
                    tlv_ln = rcvdData.Length - 4 - 2;
                    byte[] tempData = new byte[tlv_ln];
                    for (slip = 4, i = 0; i < tlv_ln; i++)
                    {
                        tempData[i] = rcvdData[slip];
                        slip++;
                    }
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    _ut = new UInt16();
                    _ut = (UInt16)crcTool.crctablefast(tempData);
                    Oth_CRCData = BitConverter.GetBytes(_ut);
                }
                catch (Exception)
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    return rsult;
                }
                try
                {
                    if (Oth_CRCData.Length == CRC_Data.Length)
                    {
                        for (int b = 0; b < Oth_CRCData.Length; b++)
                        {
                            if (Oth_CRCData[b] == CRC_Data[b])
                                continue;
                            else
                            {
                                rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                                return rsult;
                            }
                        }
                    }
                    else
                    {
                        rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                        return rsult;
                    }
                }catch (Exception)
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                    return rsult;
                }
                /***********************/
                // tlv Data
                CRC_ln = timeoutTryCnt - 4 - 2;
                recString = new byte[CRC_ln];
                for (slip = 4, i = 0; i < CRC_ln; i++)
                {
                    recString[i] = rcvdData[slip];
                    slip++;
                }

                i = 0;
                while (i < recString.Length)
                {
                    _id = 0;
                    _id = recString[i];
                    i++;
                    switch (_id)
                    {
                        case 0xC0:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            ReasonCode = buf;
                            break;
                        case 0xC1:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            SerialTransaction = buf;
                            break;
                        case 0xC2:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            TraceNumber = buf;
                            break;
                        case 0xC3:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            TransactionDate = buf;
                            break;
                        case 0xC4:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            TransactionTime = buf;
                            break;
                        case 0xC5:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                buf += _valbcd[slip].ToString();
                            }
                            _pan = buf;
                            break;
                        case 0xC6:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                buf += _valbcd[slip].ToString();
                            }
                            LastPAN = buf;
                            break;
                        case 0xC7:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            TerminalNo = buf;
                            break;
                        case 0xC8:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            AccountNo = buf;
                            break;
                        case 0xCB:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            SaleCreadit = long.Parse(buf).ToString();
                            break;
                        case 0xA2:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            if (UInt16.Parse(inTransPCode) != UInt16.Parse(buf))
                            {
                                rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_REC_PROCESS_CODE;
                                return rsult;
                            }
                            break;
                        case 0xA4:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            PcID = buf;
                            break;
                        case 0xE4:		// RequestID
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            rsult.ReqID = long.Parse(buf).ToString();
                            break;
                        case 0xB0:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            Amount = long.Parse(buf).ToString();
                            rsult.TotalAmount = long.Parse(buf).ToString();
                            break;
                        case 0xCA:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            rsult.DiscountAmount = long.Parse(buf).ToString();
                            break;
                        case 0xBA:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            RequestID = buf;
                            break;
                        case 0xC9:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            // Tag 0xC9 is kept as raw bytes rendered in hex, not decoded as BCD.
                            HashCard = ToHex(_val);
                            break;
                        case 0xD0:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            buf = "";
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                buf += Convert.ToChar(recString[i]).ToString();
                                i++;
                            }
                            additionalData = buf;
                            // NUL bytes inside tag 0xD0 are turned into the character '0' so the
                            // text holds no embedded terminators.
                            additionalData = additionalData.Replace("\0", "0");
                            break;
                        case 0xD1:
                            _le = 0;
                            _le = recString[i];
                            i++;
                            _val = new byte[(int)_le];
                            for (slip = 0; slip < (Int32)_le; slip++)
                            {
                                _val[slip] = recString[i];
                                i++;
                            }
                            _valbcd = BCD2ByteArray(_val);
                            buf = "";
                            _ut = 0;
                            for (slip = 0; slip < _valbcd.Length; slip++)
                            {
                                _ut = Convert.ToUInt16(_valbcd[slip]);
                                buf += _ut.ToString();
                            }
                            HashStatus = long.Parse(buf).ToString();
                            break;
                    }
                }

                rsult.SerialTransaction = Int64.Parse(SerialTransaction).ToString();
                rsult.TraceNumber = Int64.Parse(TraceNumber).ToString();
                rsult.PcID = PcID;
                rsult.TransactionDate = TransactionDate;
                rsult.TransactionTime = TransactionTime;
                // The PAN is the first part, then "***", then the last part, as in the other
                // overload.
                rsult.PAN = _pan + "***" + LastPAN;
                rsult.RequestId = RequestID;
                if (HashCard != "")
                {
                    rsult.HashCard = HashCard;
                }
                if (AdditionalDataValue != "")
                {
                    rsult.AdditionalData = AdditionalDataValue;
                }
                // SnapAmount and SnapLen are filled only when tag 0xD1 arrived. SnapLen then
                // carries the 0xD0 text.
                if (HashStatus != "")
                {
                    rsult.SnapAmount = Int64.Parse(HashStatus).ToString();
                    rsult.SnapLen = additionalData;
                }
                if (rsult.TraceNumber != "0")
                {
                    rsult.Amount = Int64.Parse(Amount).ToString();
                }
                rsult.AccountNo = Int64.Parse(AccountNo).ToString();
                rsult.TerminalNo = Int64.Parse(TerminalNo).ToString();
                if (SaleCreadit.ToString().Length > 0)
                {
                    rsult.AccountSaleCreadit = Int64.Parse(SaleCreadit).ToString();
                }

                if (rsult.ReqID.ToString().Length > 0 && inTransPCode == "ff")
                {
                    rsult.ReturnCode = (int)Result.return_codes.RET_OK_RequestID;
                    return rsult;
                }

                if (ReasonCode.Substring(0, 2) == "00")
                {
                    tempResult = Result.return_codes.RET_OK;
                }
                else if (ReasonCode.Substring(0, 2) == "OK")
                {
                    tempResult = Result.return_codes.RET_OK;
                }
                else if (ReasonCode.Substring(0, 2) == "NO")
                {
                    tempResult = Result.return_codes.ERR_POS_PC_OTHER;
                }
                else if (ReasonCode.Substring(0, 2) == "FE")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_DATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FB")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_AMOUNT;
                }
                else if (ReasonCode.Substring(0, 2) == "FT")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT;
                }
                else if (ReasonCode.Substring(0, 2) == "FC")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_PAYERID;
                }
                else if (ReasonCode.Substring(0, 2) == "FI")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_ADDITIONALDATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FL")
                {
                    tempResult = Result.return_codes.ERR_POS_UNCONFIRM_REC_DATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FU")
                {
                    tempResult = Result.return_codes.ERR_POS_USER_ABORT;
                }
                else if (ReasonCode.Substring(0, 2) == "FD")
                {
                    tempResult = Result.return_codes.ERR_POS_TO_SEND_TRANSACTION;
                }
                else if (ReasonCode.Substring(0, 2) == "FA")
                {
                    tempResult = Result.return_codes.ERR_POS_COMMUNICATION;
                }
                else if (ReasonCode.Substring(0, 2) == "FF")
                {
                    tempResult = Result.return_codes.ERR_POS_RESPONSE_RECEIVED_TOO_LATE;
                }
                else if (ReasonCode.Substring(0, 2) == "FH")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_ACCOUNTID;
                }
                else if (ReasonCode.Substring(0, 2) == "FG")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_BILL_ID;
                }
                else if (ReasonCode.Substring(0, 2) == "FP")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_PAYMENT_ID;
                }
                else if (ReasonCode.Substring(0, 2) == "FR")
                {
                    tempResult = Result.return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                }
                else if (ReasonCode.Substring(0, 2) == "FM")
                {
                    tempResult = Result.return_codes.ERR_POS_INVALID_INPUT_REFRENCE_NUMBER;
                }
                else if (ReasonCode.Substring(0, 2) == "FS")
                {
                    tempResult = Result.return_codes.ERR_POS_PC_OTHER;
                }
                else if (ReasonCode.Substring(0, 2) == "BB")
                {
                    tempResult = Result.return_codes.RET_POS_Busy;
                }
                else
                {
                    try
                    {
                        if (Convert.ToInt16(ReasonCode.Substring(0, 2)) > 0 && Convert.ToInt16(ReasonCode.Substring(0, 2)) < 100)
                        {
                            rsult.ReasonCode = ReasonCode.Substring(0, 2);
                            tempResult = Result.return_codes.ERR_POS_FAILED_TRANSACTION;
                        }

                    }catch(Exception ex)
                    {
                        if (_logger != null)
                            _logger.Error(MethodBase.GetCurrentMethod().Name + " (Catch TransResult) : " + ex.Message + " ");
                        tempResult = Result.return_codes.ERR_POS_PC_OTHER;
                    }
                }

                rsult.ReturnCode = (int)tempResult;
                return rsult;
            }
            catch (Exception ex)
            {
                if (_logger != null)
                    _logger.Error(MethodBase.GetCurrentMethod().Name + " (Catch Total) : " + ex.Message + " ");
                rsult.ReturnCode = (int)Result.return_codes.ERR_POS_PC_OTHER;
                return rsult;
            }
        }

        public static bool ContainsPunctuation(string text)
        {
            // True when the text holds any character from Punctuation. This covers both ASCII
            // marks and Persian marks such as '؟' and '،'.
            return text.IndexOfAny(Punctuation) >= 0;
        }
        public static bool isPersian(string text)
        {
            // Only the first pattern can match multi-letter text. It accepts a string made
            // entirely of characters in the Arabic Unicode block, so a single Persian letter or
            // digit returns true.
            var pattern = new Regex(@"^[\u0600-\u06FF]+$");  //برای بررسی متن است که فقط عددی است یا خیر
            var pattern2 = new Regex(@"^[آابپتثجچحخدذرزژسشصضطظعغفقکگلمنوهی] +$ "); //برای بررسی متن است که فقط حروف فارسی است یا خیر
            var pattern3 = new Regex(@"^[۰۱۲۳۴۵۶۷۸۹] +$");   //بررسی حروف فارسی است    
            if (pattern.IsMatch(text) || pattern2.IsMatch(text) || pattern3.IsMatch(text))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The result is not bytes but text made of "\xNN" escapes. Callers strip the "\x" markers
        /// and parse the hex pairs. Persian characters are prepended as they are met, which
        /// reverses their order for a left-to-right display. ASCII runs are gathered in tempMsg2
        /// and flushed in reading order.
        /// </summary>
        private string ConvertUniToIransystem(string uni)
        {
            string result = "";
            string CharSpec = "";

            string temp = "", charSpecific;
            string tempMsg2 = "";
            string tempOrderSJCL = "";
            string tempOrderPoints = "";

            int i, code, pLineBreak = 0;
            bool HaveInPersian = false; int line_temp = 0; int nextPersianIndex = 1, backPersianIndex = -1;
            // Letters in this list do not join to the letter after them. A letter following one of
            // them is given the standalone or word-start shape.
            char[] NotConectionChars = { 'د', 'ذ', 'ر', 'ز', 'ژ', 'و' ,'ا'};

            string[] lines = new string[1];
            lines[0] = uni;

            foreach (char c in Punctuation)
            {
                int cInt = Convert.ToInt32(c);
                string charToHex = String.Format(@"\x{0:X}", cInt);
                Console.WriteLine(charToHex);
                Console.WriteLine("\n");
            }

            for (i = 0; i < lines.Length; i++)
            {
                char[] ln = lines[i].ToCharArray();
                foreach (char c in ln)
                {
                    code = Convert.ToInt32(c);
                    // Every ASCII character except space is handled here. Space falls through to
                    // the Persian branch so that it can be placed among Persian words.
                    if (code < 0x7F && code != 0x20) // not PersianLine
                    {
                        HaveInPersian = true;
                        CharSpec = String.Format(@"\x{0:X}", code);
                        switch (CharSpec)
                        {
                            case @"\xD":
                                HaveInPersian = false;
                                CharSpec = @"\x0D";
                                break;
                            case @"\xA":
                                HaveInPersian = false;
                                CharSpec = @"\x0A";
                                break;
                            case @"\x3A":
                                HaveInPersian = false;
                                CharSpec = @"\x3A"; //:
                                break;
                            case @"\x2E":
                                HaveInPersian = false;
                                CharSpec = @"\x2E"; //.
                                break;
                            case @"\x20":
                                HaveInPersian = false;
                                CharSpec = @"\x20"; //space
                                break;
                            case @"\x2D":
                                HaveInPersian = false;
                                CharSpec = @"\x2D";  //-
                                break;
                            case @"\x3D":
                                HaveInPersian = false;
                                CharSpec = @"\x3D";   //=
                                break;
                            case @"\x2B":
                                HaveInPersian = false;
                                CharSpec = @"\x2B";  //+
                                break;
                            case @"\x2A":
                                HaveInPersian = false;
                                CharSpec = @"\x2A";   //*
                                break;
                            case @"\x2F":
                                HaveInPersian = false;
                                CharSpec = @"\x2F";   // /
                                break;
                            case @"\x25":
                                HaveInPersian = false;
                                CharSpec = @"\x25";   // %
                                break;
                        }
                        switch (CharSpec)
                        {
                            // ASCII digits are sent as codes 0x80 to 0x89, not as their ASCII
                            // values.
                            case @"\x30":
                                CharSpec = @"\x80";
                                break;
                            case @"\x31":
                                CharSpec = @"\x81";
                                break;
                            case @"\x32":
                                CharSpec = @"\x82";
                                break;
                            case @"\x33":
                                CharSpec = @"\x83";
                                break;
                            case @"\x34":
                                CharSpec = @"\x84";
                                break;
                            case @"\x35":
                                CharSpec = @"\x85";
                                break;
                            case @"\x36":
                                CharSpec = @"\x86";
                                break;
                            case @"\x37":
                                CharSpec = @"\x87";
                                break;
                            case @"\x38":
                                CharSpec = @"\x88";
                                break;
                            case @"\x39":
                                CharSpec = @"\x89";
                                break;
                        }
                        // IndexOf finds the first occurrence of this character, not the current
                        // position. With a repeated character, the look-ahead starts from its
                        // first place in the line.
                        int item = Array.IndexOf(ln, c);
                        if ((CharSpec == @"\x0D") || (CharSpec == @"\x0A") || (CharSpec == @"\x2D") || (CharSpec == @"\x2E") || (CharSpec == @"\x20") || (CharSpec == @"\x3D") || (CharSpec == @"\x2B") || (CharSpec == @"\x2A") || (CharSpec == @"\x2F") || (CharSpec == @"\x25"))  //Char = : / . - =
                        {
                            try
                            {
                                item = item + 1;
                                string next = ln[item].ToString();
                                while (true)
                                {
                                    // Spaces are skipped to find the next real character. That
                                    // character decides whether this symbol is attached to the
                                    // Persian run (prepended) or to the ASCII run (appended).
                                    if (next.Equals(" "))
                                    {
                                        item++;
                                        next = ln[item].ToString();
                                        if (item < ln.Length) continue;
                                        else break;
                                    }
                                    else
                                        break;
                                }
                                next = ln[item].ToString();
                                if (CharSpec == @"\x0D" || CharSpec == @"\x0A")
                                    tempMsg2 = CharSpec + tempMsg2; //next line
                                else
                                {
                                    if (isPersian(next))
                                    {
                                        HaveInPersian = false;
                                        tempMsg2 = CharSpec + tempMsg2; //next line
                                        Console.WriteLine("persian @@@@!");
                                    }
                                    else
                                    {
                                        HaveInPersian = true;
                                        tempMsg2 += CharSpec;
                                        Console.WriteLine("en #######!");
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                /*hast e charSpcifc akharin char e line*/
                                // Only spaces follow it, so it is placed as before a character that is not Persian.
                                if (CharSpec == @"\x0D" || CharSpec == @"\x0A")
                                    tempMsg2 = CharSpec + tempMsg2; //next line
                                else
                                {
                                    HaveInPersian = true;
                                    tempMsg2 += CharSpec;
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                item = item + 1;
                                string next = ln[item].ToString();
                                while (true)
                                {
                                    if (next.Equals(" "))
                                    {
                                        item++;
                                        next = ln[item].ToString();
                                        if (item < ln.Length) continue;
                                        else break;
                                    }
                                    else
                                        break;
                                }
                                next = ln[item].ToString();
                                if (isPersian(next))
                                {
                                    HaveInPersian = false;
                                    tempMsg2 = CharSpec + tempMsg2; //next line
                                    Console.WriteLine("persian @@@@!");
                                }
                                else
                                {
                                    HaveInPersian = true;
                                    tempMsg2 += CharSpec;
                                    Console.WriteLine("en #######!");
                                }
                            }
                            catch (Exception)
                            {
                                /*hast e charSpcifc akharin char e line*/
                                // Only spaces follow it, so it is placed as before a character that is not Persian.
                                HaveInPersian = true;
                                tempMsg2 += CharSpec;
                            }
                        }
                    }
                    else //persian line
                    {
                        HaveInPersian = false;
                        if (line_temp != 0 && nextPersianIndex < ln.Length)
                        {
                            // A Persian-branch character standing between two ASCII characters, in
                            // practice a space inside English text, keeps the ASCII run open
                            // instead of flushing it.
                            if (Convert.ToInt32(ln[backPersianIndex]) < 0x7F && Convert.ToInt32(ln[nextPersianIndex]) < 0x7F)
                            {
                                HaveInPersian = true;
                            }
                        }
                        if (HaveInPersian == false)
                        {
                            tempOrderSJCL = tempMsg2 + tempOrderSJCL;
                            tempMsg2 = "";
                        }
                        // The suffix chosen here selects the glyph form in the switch below. "b"
                        // is used when the previous letter does not join, "m" when it joins on
                        // both sides, "e" when the next character is a space, and "nce" when
                        // neither neighbour joins. Words of one letter get "nce".
                        if (ln[line_temp] != ' ')
                        {
                            if (nextPersianIndex < ln.Length)
                            {
                                if (ln[nextPersianIndex] != ' ')
                                {
                                    if (backPersianIndex != -1)
                                    {
                                        if (ln[backPersianIndex] != ' ')
                                        {
                                            foreach (var elCN in NotConectionChars)
                                            {
                                                if (elCN == ln[backPersianIndex])
                                                {
                                                    temp = "b";
                                                    break;
                                                }
                                                else temp = "m";
                                                if (ln[line_temp] == 'ا' && ln[backPersianIndex] == 'ل')
                                                {
                                                    temp = "";
                                                }
                                                    
                                            }
                                        }
                                        else
                                            temp = "b";

                                        // A lam followed by an alef gets the suffix "ا", which
                                        // matches the single "لا" case below.
                                        if (ln[line_temp] == 'ل' && ln[nextPersianIndex] == 'ا')
                                        {
                                            temp = "ا";
                                        }

                                        // An alef right after a lam gets an empty suffix. No case
                                        // matches, so it emits nothing and is absorbed into the
                                        // lam-alef code written for the lam.
                                        if (ln[line_temp] == 'ا' && ln[backPersianIndex] == 'ل')
                                        {
                                            temp = "";
                                        }

                                    }
                                    else
                                        temp = "b";
                                    if (ln[line_temp] == 'ل' && ln[nextPersianIndex] == 'ا')
                                    {
                                        temp = "ا";
                                    }
                                }
                                else
                                {
                                    temp = "e";
                                    if (backPersianIndex != -1)
                                    {
                                        foreach (var elCN in NotConectionChars)
                                        {
                                            if (elCN == ln[backPersianIndex] || ln[backPersianIndex] == ' ')
                                            {
                                                temp = "nce";
                                            }
                                        }
                                        if (ln[line_temp] == 'ا' && ln[backPersianIndex] == 'ل')
                                        {
                                            temp = "";
                                        }
                                    }
                                    else
                                        temp = "nce";
                                }
                            }
                            else
                            {
                                temp = "e";
                                if (backPersianIndex != -1)
                                {
                                    foreach (var elCN in NotConectionChars)
                                    {
                                        if (elCN == ln[backPersianIndex] || ln[backPersianIndex] == ' ')
                                        {
                                            temp = "nce";
                                        }
                                    }
                                    if (ln[line_temp] == 'ا' && ln[backPersianIndex] == 'ل')
                                    {
                                        temp = "";
                                    }
                                }
                                else
                                    temp = "nce";
                            }
                        }
                        else
                        {
                            temp = "nce";
                            if (line_temp != 0 && nextPersianIndex < ln.Length)
                            {
                                if (Convert.ToInt32(ln[backPersianIndex]) < 0x7F && Convert.ToInt32(ln[nextPersianIndex]) < 0x7F)
                                {
                                    temp = "eng";
                                    pLineBreak = line_temp;
                                    HaveInPersian = true;
                                }
                            }

                        }
                        charSpecific = c.ToString();
                        charSpecific += temp;
                        switch (charSpecific)
                        {
                            // A space marked "eng" is kept inside the ASCII run, so English words
                            // separated by spaces stay in order.
                            case " eng":
                                tempMsg2 += "\\x20"; //space
                                break;
                            case " e":
                                tempOrderSJCL = @"\x20" + tempOrderSJCL;
                                break;
                            case " nce":
                                tempOrderSJCL = @"\x20" + tempOrderSJCL;
                                break;
                            case " m":
                                tempOrderSJCL = @"\x20" + tempOrderSJCL;
                                break;
                            case " b":
                                tempOrderSJCL = @"\x20" + tempOrderSJCL;
                                break;


                            // Each letter has up to four cases, one per suffix. Letters whose
                            // shapes do not change map all four cases to the same code. A
                            // character with no case here is silently dropped.
                            case "،e":
                                tempOrderSJCL = @"\x8a" + tempOrderSJCL;
                                break;
                            case "،nce":
                                tempOrderSJCL = @"\x8a" + tempOrderSJCL;
                                break;
                            case "،m":
                                tempOrderSJCL = @"\x8a" + tempOrderSJCL;
                                break;
                            case "،b":
                                tempOrderSJCL = @"\x8a" + tempOrderSJCL;
                                break;

                            case "-e":
                                tempOrderSJCL = @"\x8b" + tempOrderSJCL;
                                break;
                            case "-nce":
                                tempOrderSJCL = @"\x8b" + tempOrderSJCL;
                                break;
                            case "-m":
                                tempOrderSJCL = @"\x8b" + tempOrderSJCL;
                                break;
                            case "-b":
                                tempOrderSJCL = @"\x8b" + tempOrderSJCL;
                                break;

                            case "؟e":
                                tempOrderSJCL = @"\x8c" + tempOrderSJCL;
                                break;
                            case "؟nce":
                                tempOrderSJCL = @"\x8c" + tempOrderSJCL;
                                break;
                            case "؟m":
                                tempOrderSJCL = @"\x8c" + tempOrderSJCL;
                                break;
                            case "؟b":
                                tempOrderSJCL = @"\x8c" + tempOrderSJCL;
                                break;

                            case "آe":
                                tempOrderSJCL = @"\x8d" + tempOrderSJCL;
                                break;
                            case "آnce":
                                tempOrderSJCL = @"\x8d" + tempOrderSJCL;
                                break;
                            case "آm":
                                tempOrderSJCL = @"\x8d" + tempOrderSJCL;
                                break;
                            case "آb":
                                tempOrderSJCL = @"\x8d" + tempOrderSJCL;
                                break;

                            case "ئe":
                                tempOrderSJCL = @"\x8e" + tempOrderSJCL;
                                break;
                            case "ئnce":
                                tempOrderSJCL = @"\x8e" + tempOrderSJCL;
                                break;
                            case "ئm":
                                tempOrderSJCL = @"\x8e" + tempOrderSJCL;
                                break;
                            case "ئb":
                                tempOrderSJCL = @"\x8e" + tempOrderSJCL;
                                break;

                            case "ءe":
                                tempOrderSJCL = @"\x8f" + tempOrderSJCL;
                                break;
                            case "ءnce":
                                tempOrderSJCL = @"\x8f" + tempOrderSJCL;
                                break;
                            case "ءm":
                                tempOrderSJCL = @"\x8f" + tempOrderSJCL;
                                break;
                            case "ءb":
                                tempOrderSJCL = @"\x8f" + tempOrderSJCL;
                                break;

                            case "اe":
                                tempOrderSJCL = @"\x91" + tempOrderSJCL;
                                break;
                            case "اnce":
                                tempOrderSJCL = @"\x90" + tempOrderSJCL;
                                break;
                            case "اm":
                                tempOrderSJCL = @"\x91" + tempOrderSJCL;
                                break;
                            case "اb":
                                tempOrderSJCL = @"\x90" + tempOrderSJCL;
                                break;

                            case "بe":
                                tempOrderSJCL = @"\x92" + tempOrderSJCL;
                                break;
                            case "بnce":
                                tempOrderSJCL = @"\x92" + tempOrderSJCL;
                                break;
                            case "بm":
                                tempOrderSJCL = @"\x93" + tempOrderSJCL;
                                break;
                            case "بb":
                                tempOrderSJCL = @"\x93" + tempOrderSJCL;
                                break;

                            case "پe":
                                tempOrderSJCL = @"\x94" + tempOrderSJCL;
                                break;
                            case "پnce":
                                tempOrderSJCL = @"\x94" + tempOrderSJCL;
                                break;
                            case "پm":
                                tempOrderSJCL = @"\x95" + tempOrderSJCL;
                                break;
                            case "پb":
                                tempOrderSJCL = @"\x95" + tempOrderSJCL;
                                break;

                            case "تe":
                                tempOrderSJCL = @"\x96" + tempOrderSJCL;
                                break;
                            case "تnce":
                                tempOrderSJCL = @"\x96" + tempOrderSJCL;
                                break;
                            case "تm":
                                tempOrderSJCL = @"\x97" + tempOrderSJCL;
                                break;
                            case "تb":
                                tempOrderSJCL = @"\x97" + tempOrderSJCL;
                                break;

                            case "ثe":
                                tempOrderSJCL = @"\x98" + tempOrderSJCL;
                                break;
                            case "ثnce":
                                tempOrderSJCL = @"\x98" + tempOrderSJCL;
                                break;
                            case "ثm":
                                tempOrderSJCL = @"\x99" + tempOrderSJCL;
                                break;
                            case "ثb":
                                tempOrderSJCL = @"\x99" + tempOrderSJCL;
                                break;

                            case "جe":
                                tempOrderSJCL = @"\x9a" + tempOrderSJCL;
                                break;
                            case "جnce":
                                tempOrderSJCL = @"\x9a" + tempOrderSJCL;
                                break;
                            case "جm":
                                tempOrderSJCL = @"\x9b" + tempOrderSJCL;
                                break;
                            case "جb":
                                tempOrderSJCL = @"\x9b" + tempOrderSJCL;
                                break;

                            case "چe":
                                tempOrderSJCL = @"\x9c" + tempOrderSJCL;
                                break;
                            case "چnce":
                                tempOrderSJCL = @"\x9c" + tempOrderSJCL;
                                break;
                            case "چm":
                                tempOrderSJCL = @"\x9d" + tempOrderSJCL;
                                break;
                            case "چb":
                                tempOrderSJCL = @"\x9d" + tempOrderSJCL;
                                break;

                            case "حe":
                                tempOrderSJCL = @"\x9e" + tempOrderSJCL;
                                break;
                            case "حnce":
                                tempOrderSJCL = @"\x9e" + tempOrderSJCL;
                                break;
                            case "حm":
                                tempOrderSJCL = @"\x9f" + tempOrderSJCL;
                                break;
                            case "حb":
                                tempOrderSJCL = @"\x9f" + tempOrderSJCL;
                                break;

                            case "خe":
                                tempOrderSJCL = @"\xa0" + tempOrderSJCL;
                                break;
                            case "خnce":
                                tempOrderSJCL = @"\xa0" + tempOrderSJCL;
                                break;
                            case "خm":
                                tempOrderSJCL = @"\xa1" + tempOrderSJCL;
                                break;
                            case "خb":
                                tempOrderSJCL = @"\xa1" + tempOrderSJCL;
                                break;

                            case "دnce":
                                tempOrderSJCL = @"\xa2" + tempOrderSJCL;
                                break;
                            case "دe":
                                tempOrderSJCL = @"\xa2" + tempOrderSJCL;
                                break;
                            case "دm":
                                tempOrderSJCL = @"\xa2" + tempOrderSJCL;
                                break;
                            case "دb":
                                tempOrderSJCL = @"\xa2" + tempOrderSJCL;
                                break;

                            case "ذe":
                                tempOrderSJCL = @"\xa3" + tempOrderSJCL;
                                break;
                            case "ذnce":
                                tempOrderSJCL = @"\xa3" + tempOrderSJCL;
                                break;
                            case "ذm":
                                tempOrderSJCL = @"\xa3" + tempOrderSJCL;
                                break;
                            case "ذb":
                                tempOrderSJCL = @"\xa3" + tempOrderSJCL;
                                break;

                            case "رe":
                                tempOrderSJCL = @"\xa4" + tempOrderSJCL;
                                break;
                            case "رnce":
                                tempOrderSJCL = @"\xa4" + tempOrderSJCL;
                                break;
                            case "رm":
                                tempOrderSJCL = @"\xa4" + tempOrderSJCL;
                                break;
                            case "رb":
                                tempOrderSJCL = @"\xa4" + tempOrderSJCL;
                                break;

                            case "زe":
                                tempOrderSJCL = @"\xa5" + tempOrderSJCL;
                                break;
                            case "زnce":
                                tempOrderSJCL = @"\xa5" + tempOrderSJCL;
                                break;
                            case "زm":
                                tempOrderSJCL = @"\xa5" + tempOrderSJCL;
                                break;
                            case "زb":
                                tempOrderSJCL = @"\xa5" + tempOrderSJCL;
                                break;

                            case "ژe":
                                tempOrderSJCL = @"\xa6" + tempOrderSJCL;
                                break;
                            case "ژnce":
                                tempOrderSJCL = @"\xa6" + tempOrderSJCL;
                                break;
                            case "ژm":
                                tempOrderSJCL = @"\xa6" + tempOrderSJCL;
                                break;
                            case "ژb":
                                tempOrderSJCL = @"\xa6" + tempOrderSJCL;
                                break;

                            case "سe":
                                tempOrderSJCL = @"\xa7" + tempOrderSJCL;
                                break;
                            case "سnce":
                                tempOrderSJCL = @"\xa7" + tempOrderSJCL;
                                break;
                            case "سm":
                                tempOrderSJCL = @"\xa8" + tempOrderSJCL;
                                break;
                            case "سb":
                                tempOrderSJCL = @"\xa8" + tempOrderSJCL;
                                break;

                            case "شe":
                                tempOrderSJCL = @"\xa9" + tempOrderSJCL;
                                break;
                            case "شnce":
                                tempOrderSJCL = @"\xa9" + tempOrderSJCL;
                                break;
                            case "شm":
                                tempOrderSJCL = @"\xaa" + tempOrderSJCL;
                                break;
                            case "شb":
                                tempOrderSJCL = @"\xaa" + tempOrderSJCL;
                                break;

                            case "صe":
                                tempOrderSJCL = @"\xab" + tempOrderSJCL;
                                break;
                            case "صnce":
                                tempOrderSJCL = @"\xab" + tempOrderSJCL;
                                break;
                            case "صm":
                                tempOrderSJCL = @"\xac" + tempOrderSJCL;
                                break;
                            case "صb":
                                tempOrderSJCL = @"\xac" + tempOrderSJCL;
                                break;

                            case "ضe":
                                tempOrderSJCL = @"\xad" + tempOrderSJCL;
                                break;
                            case "ضnce":
                                tempOrderSJCL = @"\xad" + tempOrderSJCL;
                                break;
                            case "ضm":
                                tempOrderSJCL = @"\xae" + tempOrderSJCL;
                                break;
                            case "ضb":
                                tempOrderSJCL = @"\xae" + tempOrderSJCL;
                                break;

                            case "طe":
                                tempOrderSJCL = @"\xaf" + tempOrderSJCL;
                                break;
                            case "طnce":
                                tempOrderSJCL = @"\xaf" + tempOrderSJCL;
                                break;
                            case "طm":
                                tempOrderSJCL = @"\xaf" + tempOrderSJCL;
                                break;
                            case "طb":
                                tempOrderSJCL = @"\xaf" + tempOrderSJCL;
                                break;

                            case "ظe":
                                tempOrderSJCL = @"\xe0" + tempOrderSJCL;
                                break;
                            case "ظnce":
                                tempOrderSJCL = @"\xe0" + tempOrderSJCL;
                                break;
                            case "ظm":
                                tempOrderSJCL = @"\xe0" + tempOrderSJCL;
                                break;
                            case "ظb":
                                tempOrderSJCL = @"\xe0" + tempOrderSJCL;
                                break;

                            case "عnce":
                                tempOrderSJCL = @"\xe1" + tempOrderSJCL;
                                break;
                            case "عe":
                                tempOrderSJCL = @"\xe2" + tempOrderSJCL;
                                break;
                            case "عm":
                                tempOrderSJCL = @"\xe3" + tempOrderSJCL;
                                break;
                            case "عb":
                                tempOrderSJCL = @"\xe4" + tempOrderSJCL;
                                break;

                            case "غnce":
                                tempOrderSJCL = @"\xe5" + tempOrderSJCL;
                                break;
                            case "غe":
                                tempOrderSJCL = @"\xe6" + tempOrderSJCL;
                                break;
                            case "غm":
                                tempOrderSJCL = @"\xe7" + tempOrderSJCL;
                                break;
                            case "غb":
                                tempOrderSJCL = @"\xe8" + tempOrderSJCL;
                                break;

                            case "فe":
                                tempOrderSJCL = @"\xe9" + tempOrderSJCL;
                                break;
                            case "فnce":
                                tempOrderSJCL = @"\xe9" + tempOrderSJCL;
                                break;
                            case "فm":
                                tempOrderSJCL = @"\xea" + tempOrderSJCL;
                                break;
                            case "فb":
                                tempOrderSJCL = @"\xea" + tempOrderSJCL;
                                break;

                            case "قe":
                                tempOrderSJCL = @"\xeb" + tempOrderSJCL;
                                break;
                            case "قnce":
                                tempOrderSJCL = @"\xeb" + tempOrderSJCL;
                                break;
                            case "قm":
                                tempOrderSJCL = @"\xec" + tempOrderSJCL;
                                break;
                            case "قb":
                                tempOrderSJCL = @"\xec" + tempOrderSJCL;
                                break;

                            case "کe":
                                tempOrderSJCL = @"\xed" + tempOrderSJCL;
                                break;
                            case "کnce":
                                tempOrderSJCL = @"\xed" + tempOrderSJCL;
                                break;
                            case "کm":
                                tempOrderSJCL = @"\xee" + tempOrderSJCL;
                                break;
                            case "کb":
                                tempOrderSJCL = @"\xee" + tempOrderSJCL;
                                break;

                            case "گe":
                                tempOrderSJCL = @"\xef" + tempOrderSJCL;
                                break;
                            case "گnce":
                                tempOrderSJCL = @"\xef" + tempOrderSJCL;
                                break;
                            case "گm":
                                tempOrderSJCL = @"\xf0" + tempOrderSJCL;
                                break;
                            case "گb":
                                tempOrderSJCL = @"\xf0" + tempOrderSJCL;
                                break;

                            case "لe":
                                tempOrderSJCL = @"\xf1" + tempOrderSJCL;
                                break;
                            case "لnce":
                                tempOrderSJCL = @"\xf1" + tempOrderSJCL;
                                break;
                            case "لا":
                                tempOrderSJCL = @"\xf2" + tempOrderSJCL;
                                break;
                            case "لm":
                                tempOrderSJCL = @"\xf3" + tempOrderSJCL;
                                break;
                            case "لb":
                                tempOrderSJCL = @"\xf3" + tempOrderSJCL;
                                break;

                            case "مe":
                                tempOrderSJCL = @"\xf4" + tempOrderSJCL;
                                break;
                            case "مnce":
                                tempOrderSJCL = @"\xf4" + tempOrderSJCL;
                                break;
                            case "مm":
                                tempOrderSJCL = @"\xf5" + tempOrderSJCL;
                                break;
                            case "مb":
                                tempOrderSJCL = @"\xf5" + tempOrderSJCL;
                                break;


                            case "نe":
                                tempOrderSJCL = @"\xf6" + tempOrderSJCL;
                                break;
                            case "نnce":
                                tempOrderSJCL = @"\xf6" + tempOrderSJCL;
                                break;
                            case "نm":
                                tempOrderSJCL = @"\xf7" + tempOrderSJCL;
                                break;
                            case "نb":
                                tempOrderSJCL = @"\xf7" + tempOrderSJCL;
                                break;

                            case "وe":
                                tempOrderSJCL = @"\xf8" + tempOrderSJCL;
                                break;
                            case "وnce":
                                tempOrderSJCL = @"\xf8" + tempOrderSJCL;
                                break;
                            case "وm":
                                tempOrderSJCL = @"\xf8" + tempOrderSJCL;
                                break;
                            case "وb":
                                tempOrderSJCL = @"\xf8" + tempOrderSJCL;
                                break;

                            case "هe":
                                tempOrderSJCL = @"\xf9" + tempOrderSJCL;
                                break;
                            case "هnce":
                                tempOrderSJCL = @"\xf9" + tempOrderSJCL;
                                break;
                            case "هm":
                                tempOrderSJCL = @"\xfa" + tempOrderSJCL;
                                break;
                            case "هb":
                                tempOrderSJCL = @"\xfb" + tempOrderSJCL;
                                break;

                            case "یe":
                                tempOrderSJCL = @"\xfc" + tempOrderSJCL;
                                break;
                            case "یnce":
                                tempOrderSJCL = @"\xfd" + tempOrderSJCL;
                                break;
                            case "یm":
                                tempOrderSJCL = @"\xfe" + tempOrderSJCL;
                                break;
                            case "یb":
                                tempOrderSJCL = @"\xfe" + tempOrderSJCL;
                                break;
                        }
                        charSpecific = "";
                        temp = "";
                    }
                    line_temp += 1;
                    nextPersianIndex += 1;
                    backPersianIndex += 1;
                    // Once the Persian run resumes, the waiting ASCII text is placed ahead of
                    // everything built so far. It is held back only while the last "eng" space
                    // still sits between two ASCII characters.
                    if (HaveInPersian == false)
                    {
                        if (pLineBreak != 0 && pLineBreak + 1 < ln.Length)
                        {
                            if (Convert.ToInt32(ln[pLineBreak - 1]) < 0x7F && Convert.ToInt32(ln[pLineBreak + 1]) < 0x7F)
                            {

                                tempOrderSJCL = tempMsg2 + tempOrderSJCL;
                                tempMsg2 = "";
                            }
                        }
                        else
                        {
                            tempOrderSJCL = tempMsg2 + tempOrderSJCL;
                            tempMsg2 = "";
                        }
                    }
                    // At the end of the line, any ASCII still pending is appended after the
                    // Persian text.
                    if (line_temp == ln.Length)
                    {
                        tempOrderSJCL += tempMsg2;
                        tempMsg2 = "";
                    }
                }
                // lines always has a single element, so i is 0 and no newline marker is ever
                // added.
                if (i > 0) tempOrderPoints += @"\n";
                if (lines[i] != "")
                {
                    tempOrderSJCL += tempOrderPoints;
                    tempOrderPoints = "";
                }
                result = tempOrderSJCL + result;
                tempOrderSJCL = "";
                line_temp = 0;
                nextPersianIndex = 1;
                backPersianIndex = -1;
            }
            return result;
        }

        /// <summary>
        /// Returns ReturnCode 100 when every check passes. Callers treat any other value as a
        /// finished result.
        /// </summary>
        private Result CheckTransInfo(TransInfo trans)
        {
            Result rsult = new Result();

            // Connection settings are static, so the values checked here are shared by every
            // Transaction instance.
            string POS_PC_CommunicationType = Connection.POSPC_CommunicationType;

            Result.return_codes return_code = CheckCommuType();
            if (return_code !=Result.return_codes.RET_OK)
            {
                rsult.ReturnCode = (int)return_code;
                return rsult;
            }

            //بررسی پارامترها
            if (trans.ProcessCode == "05")
            {
                // TransInfo is a struct passed by value. The Amount set here only feeds the
                // validation below and never reaches the caller's copy, so Bill_Payment_Service
                // computes the same value before building the frame. The amount is the PayID
                // without its last 8 digits when BillID has 18 digits, and without its last 5
                // digits otherwise. For example, PayID "1234500123" with a 13-digit BillID gives
                // "12345", then "12345000". Bill_Payment_Service has already answered 116 for a
                // PayID shorter than the digits removed.
                if (trans.BillID.Length == 18)
                    trans.Amount = trans.PayID.Substring(0, trans.PayID.Length - 8);
                else
                    trans.Amount = trans.PayID.Substring(0, trans.PayID.Length - 5);
                
                // Bill ids of 13 digits or fewer carry the amount in thousands, so three zeros are
                // appended.
                if(trans.BillID.Length <= 13)
                    trans.Amount = trans.Amount + "000";
            }

            if ((trans.ProcessCode == "01") || (trans.ProcessCode == "02") || (trans.ProcessCode == "05") || (trans.ProcessCode == "04"))
            {
                if (!AmountValidity(trans.Amount))
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_AMOUNT;
                    return rsult;
                }
            }

            if ((trans.ProcessCode == "01") || (trans.ProcessCode == "02"))
            {
                if (!PayerIDValidity(trans.PayerID))
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_PAYERID;
                    return rsult;
                }
            }

            if (trans.ProcessCode == "02")
            {
                if (!AccountIDValidity(trans.AccountID))
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;
                    return rsult;
                }
            }

            if (trans.ProcessCode == "05")
            {
                if (!BillIdValidity(trans.BillID))
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_BILLID;
                    return rsult;
                }

                if (!PayIdValidity(trans.PayID))
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_PAYID;
                    return rsult;
                }
            }

            //MaxLen
            if (trans.MerchantadditionalData.Length != 0)
            {
                if (trans.MerchantadditionalData.Length > 100)
                {
                    rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    return rsult;
                }
            }
            // MerchantMsg is limited here to 512 characters. The builders apply a second limit to
            // the converted bytes: 512 in RunTransaction and 160 in the others.
            if ((trans.ProcessCode == "05") || (trans.ProcessCode == "01") || (trans.ProcessCode == "02")
             || (trans.ProcessCode == "04") || (trans.ProcessCode == "18") || (trans.ProcessCode == "14"))
            {
                if (trans.MerchantMsg.Length != 0)
                {
                    if (trans.MerchantMsg.Length > 512)
                    {
                        rsult.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                        return rsult;
                    }
                }
            }

            rsult.ReturnCode = (int)Result.return_codes.RET_OK;
            return rsult;
        }

        /// <summary>
        /// Builds a short request holding type, version, process code and PcID, plus wait time and
        /// step for code "35". It starts a new TCP connection before sending, and it does not close
        /// the TCP client after a normal reply.
        /// </summary>
        private Result RunGetCardTransaction(Connection connect, TransInfo trans)
        {
            byte[] DataToSend = new byte[1024];
            byte[] FullDataToSend = null;
            byte[] tempB = null;
            byte[] tempH = null;
            byte[] tempT = null;

            int i, c;
            int temp_len = 0;
            int lenCRC = 0;
            string temp = "";


            // CheckTransInfo زير تابع تست اوليه اطلاعات
            Result result = CheckTransInfo(trans);
            if (result.ReturnCode != (int)Result.return_codes.RET_OK)
                return result;

            try
            {

                c = 0;
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllType);
                //Type
                DataToSend[c] = 0xa0;
                c++;
                // Length fields in this frame are a single byte. A value of 256 bytes or more
                // would wrap, and the frame would no longer match its own lengths.
                DataToSend[c] = (byte)tempT.Length;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllVersion);
                tempH = null;
                // The version string is sent as packed BCD. For example, "123" becomes 0x01 0x23,
                // with a leading zero nibble added for odd lengths.
                tempH = ByteArray2BCD(tempT);
                //Version
                DataToSend[c] = 0xa1;
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.ProcessCode);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //TransactionCode
                DataToSend[c] = 0xa2;
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    c++;
                }
                tempT = null;

                tempT = System.Text.Encoding.ASCII.GetBytes(trans.PcID);
                //PcID
                DataToSend[c] = 0xa4;
                c++;
                UInt16 tempLen = (UInt16)tempT.Length;
                DataToSend[c] = (byte)tempLen;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    c++;
                }
                //MerchAdditionalData
                if (trans.MerchantadditionalData.Length != 0)
                {
                    DataToSend[c] = 0xb9;
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.MerchantadditionalData);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        c++;
                    }
                }
                //WaitTime
                if (trans.ProcessCode == "35")
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.WaitTime);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xaa;
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        c++;
                    }
                }
                //StepTrans
                if (trans.ProcessCode == "35")
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.StepTrans);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xab;
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        c++;
                    }
                }
                //CRC
                try
                {
                    CRCTool crcTool = new CRCTool();
                    byte[] tempData = new byte[c];
                    for (i = 0; i < c; i++)
                    {
                        tempData[i] = DataToSend[i];
                    }
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 CRC_Val = (UInt16)crcTool.crctablefast(tempData);
                    byte[] data = new byte[2];
                    // The CRC is appended in BitConverter byte order, which is the order
                    // ExtractReceiveBytes expects on the reply.
                    data = BitConverter.GetBytes(CRC_Val);
                    for (i = 0; i < data.Length; i++)
                    {
                        DataToSend[c] = data[i];
                        c++;
                    }
                }
                catch (Exception)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    return result;
                }
                //..
                temp_len = c;
                // The total length counts the four-digit prefix itself. For example, a 20-byte
                // body plus 2 CRC bytes gives 22, and 22 + 4 = 26 is sent as "0026". Frames of
                // 10000 bytes or more would need five digits and would not fit the prefix.
                lenCRC = temp_len + 4;
                FullDataToSend = new byte[lenCRC];
                temp = "";
                temp = lenCRC.ToString().PadLeft(4, '0');
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(temp);
                for (c = 0; c < tempT.Length; c++)
                {
                    FullDataToSend[c] = tempT[c];
                }
                int j = 0;
                // c is 4 when this loop starts, since the prefix loop leaves it just past the four
                // digits.
                for (i = c; i < lenCRC; i++)
                {
                    FullDataToSend[i] = DataToSend[j];
                    j++;
                }
            }
            catch (Exception)
            {
                result.ReturnCode = (int)Result.return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
                return result;
            }

            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {

                try
                {
                    synchronousClient.StartClient(connect.POS_IP, connect.POS_PORTtcp, connect.POSPC_TCPCOMMU_SocketRecTimeout, 0);
                    try
                    {
                        synchronousClient.SendClient(FullDataToSend);
                    }
                    catch (Exception ex)
                    {
                        string err = ex.Message.ToString();
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED; // Error Send Data
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    string error = "";
                    error = ex.Message.ToString();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_FAILED;// Error Start Connect
                    return result;
                }

                try
                {
                    byte[] RData = new byte[1024];
                    int RLen = 0;
                    // The reply is read in a single receive of up to 1024 bytes. A reply split
                    // across reads fails the length check in ExtractReceiveBytes with 101.
                    RLen = synchronousClient.GetClient(RData);
                    if (RLen == 0)
                    {
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                        return result;
                    }
                    byte[] ReciveData = new byte[RLen];
                    for (i = 0; i < RLen; i++)
                    {
                        ReciveData[i] = RData[i];
                    }
                    result = ExtractReceiveBytes(ReciveData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    synchronousClient.ShutDown();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                    return result;
                }
            }//END TCPIP
            else
            { // SerialPort
                // The serial port object is static and shared by every instance. It is created
                // once from PC_PORT, so later changes to the port name or baud rate do not reach
                // an existing port object.
                if (Connection.POS_Serial_Port == null)
                {
                    Connection.POS_Serial_Port = new SerialPort(Connection.PC_PORT.PortName, Connection.PC_PORT.BaudRate, Connection.PC_PORT.Parity, Connection.PC_PORT.DataBits, Connection.PC_PORT.StopBits);
                }
                SerialPort POS_Serial_Port = Connection.POS_Serial_Port;

                POS_Serial_Port.Handshake = Handshake.None; //RequestToSend
                POS_Serial_Port.WriteTimeout = 15000;
                POS_Serial_Port.ReadTimeout = Connection.PC_PORT.ReadTimeout;

                try
                {
                    // The port is closed and its buffers discarded before opening. This keeps Open
                    // from failing on a port left open and drops stale bytes from an earlier
                    // exchange.
                    SerialPortClose(POS_Serial_Port);
                    POS_Serial_Port.Open();
                }
                catch (InvalidOperationException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // trying to open an already open port
                }
                catch (ArgumentOutOfRangeException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // the port name does not begin with "COM" or  the file type of the port is not supported
                }
                catch (ArgumentException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // Parameter is null or the string is empty or contains the intrinsic null character
                }
                catch (IOException)
                {
                    // The port is in an invalid state or an attempt to set the state of the underlying port failed. For example, 
                    // the parameters passed from this SerialPort object were invalid.
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_STATE;
                    return result;
                }
                catch (UnauthorizedAccessException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                    return result; // Access is denied to the port.
                }

                try
                {
                    POS_Serial_Port.Write(FullDataToSend, 0, FullDataToSend.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                    return result; // buffer passed is null
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // The specified port is not open. 
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // offset or count is less than 0 
                }
                catch (ArgumentException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // offset plus count is greater than the length of the input.Length
                }
                catch (TimeoutException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                    return result; // The operation did not complete before the time-out period ended. 
                }

                try
                {
                    int bytesRecAll = 0;
                    TimeSpan rtimeout = new TimeSpan(0, 0, 0, 0, POS_Serial_Port.ReadTimeout);
                    System.DateTime timeoutDateTime = System.DateTime.Now;

                    int TmpBytesToRead = 0;
                    // The port is polled every 20 ms. Reading stops when the byte count is nonzero
                    // and unchanged between two polls, taken as the end of the reply. If nothing
                    // arrives within ReadTimeout milliseconds (180000 ms, or 3 minutes, by
                    // default), the result is 107.
                    while (System.DateTime.Now < timeoutDateTime + rtimeout)
                    {
                        try
                        {
                            TmpBytesToRead = bytesRecAll;
                            Thread.Sleep(20);
                            bytesRecAll = POS_Serial_Port.BytesToRead;
                            if (bytesRecAll == TmpBytesToRead && bytesRecAll != 0)
                            {
                                break;
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                        catch (InvalidOperationException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                    }

                    if (bytesRecAll == 0)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;// Receive Timeout
                        return result;
                    }

                    // Read whatever is there
                    byte[] RData = new byte[bytesRecAll];
                    int RLen = 0;

                    try
                    {
                        RLen = POS_Serial_Port.Read(RData, 0, bytesRecAll);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                        return result; // buffer is null.
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        return result; //The specified port is not open.
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                        return result; // offset or count is less than 0.
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                        return result; // offset plus count is greater than the length of the input.Length
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC; // Receive Timeout
                        return result; // No bytes were available to read. 
                    }

                    // The port is closed before parsing so it is free for the next request even if
                    // parsing fails.
                    SerialPortClose(POS_Serial_Port);
                    result = ExtractReceiveBytes(RData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    return result; // no information in received data
                }
            }

            return result;
        }

        /// <summary>
        /// Same frame layout as RunTransaction, without barcode tags and with a 1024-byte buffer.
        /// A failed CheckTransInfo is returned before building. Over TCP it sends on the
        /// client already started and does not call StartClient.
        /// </summary>
        private Result RunDebitTransaction(Connection connect, TransInfo trans)
        {

            ulong tempAmount = 0;
            string tempAccountId = "";
            string tempAccountAmount = "";
            string tempAccountPayerId = "";
            string multiPaydatafields = "";
            byte[] tempB = null;
            byte[] DataToSend = new byte[1024];
            byte[] FullDataToSend = null;
            byte[] tempT = null;
            byte[] tempH = null;

            int i, c;
            int temp_len = 0;
            int lenCRC = 0;
            string temp = "";


            // CheckTransInfo زير تابع تست اوليه اطلاعات
            Result result = CheckTransInfo(trans);
            if (result.ReturnCode != (int)Result.return_codes.RET_OK) return result;

            try
            {
                c = 0;
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllType);
                //Type
                DataToSend[c] = 0xa0;
                c++;
                DataToSend[c] = (byte)tempT.Length;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllVersion);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //Version
                DataToSend[c] = 0xa1;
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.ProcessCode);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //TransactionCode
                DataToSend[c] = 0xa2;
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    c++;
                }
                tempT = null;
                //PcID
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.PcID);
                DataToSend[c] = 0xa4;
                c++;
                UInt16 tempLen = (UInt16)tempT.Length;
                DataToSend[c] = (byte)tempLen;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    c++;
                }
                tempT = null;
                //RequestID
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "02") || (trans.ProcessCode == "21")
                    || (trans.ProcessCode == "05") || (trans.ProcessCode == "16") || (trans.ProcessCode == "04"))
                {

                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.RequestID);
                    DataToSend[c] = 0xba;
                    c++;
                    DataToSend[c] = (byte)tempT.Length;
                    c++;
                    for (i = 0; i < tempT.Length; i++)
                    {
                        DataToSend[c] = tempT[i];
                        c++;
                    }
                    tempT = null;
                }

                //Amount
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "02") || (trans.ProcessCode == "21")
                    || (trans.ProcessCode == "05") || (trans.ProcessCode == "04") || (trans.ProcessCode == "11")
                    || (trans.ProcessCode == "12") || (trans.ProcessCode == "13"))
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.Amount);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb0;
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        c++;
                    }
                    tempT = null;
                }
                //PayerID
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "02")
                    || (trans.ProcessCode == "12") || (trans.ProcessCode == "13"))
                {
                    if (trans.PayerID.Length != 0)
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayerID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb1;
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            c++;
                        }
                        tempT = null;
                    }
                }
                //AccountID
                if ((trans.ProcessCode == "02") || (trans.ProcessCode == "13"))
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.AccountID);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb2;
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        c++;
                    }
                    tempT = null;
                }
                //BillID , PayID
                if (trans.ProcessCode == "05")
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.BillID);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb3;
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        c++;
                    }
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayID);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb4;
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        c++;
                    }
                    tempT = null;
                }
                //RequestMsg
                if (trans.ProcessCode == "06")
                {
                    byte[] tempM1 = null;
                    byte[] tempM2 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgFa);
                    tempM1 = new byte[tempM2.Length];
                    Array.Copy(tempM2, tempM1, tempM2.Length);
                    byte[] tempM3 = null;
                    byte[] tempM4 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgEn);
                    tempM3 = new byte[tempM4.Length];
                    Array.Copy(tempM4, tempM3, tempM4.Length);
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes("1");
                    DataToSend[c] = 0xe1;
                    c++;
                    DataToSend[c] = (byte)tempT.Length;
                    c++;
                    for (i = 0; i < tempT.Length; i++)
                    {
                        DataToSend[c] = tempT[i];
                        c++;
                    }
                    DataToSend[c] = 0xe2;
                    c++;
                    DataToSend[c] = (byte)tempM1.Length;
                    c++;
                    for (i = 0; i < tempM1.Length; i++)
                    {
                        DataToSend[c] = tempM1[i];
                        c++;
                    }
                    DataToSend[c] = 0xe3;
                    c++;
                    DataToSend[c] = (byte)tempM3.Length;
                    c++;
                    for (i = 0; i < tempM3.Length; i++)
                    {
                        DataToSend[c] = tempM3[i];
                        c++;
                    }
                    tempM1 = null;
                    tempM3 = null;
                }
                //MultiPayment Data 
                if (trans.ProcessCode == "04")
                {
                    // A split payment takes 1 to 10 entries. The loop stops at the first entry
                    // whose AccountID is null, so entries after it are ignored.
                    if ((trans.RequestList.Length == 0) || trans.RequestList.Length > 10)
                    {
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                        return result;
                    }

                    for (i = 0; i < trans.RequestList.Length; i++)
                    {
                        if (trans.RequestList[i].AccountID == null)
                            break;

                        tempAccountId = trans.RequestList[i].AccountID;
                        if (!multiPayment_AccountIDValidity(tempAccountId))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;
                            return result;
                        }

                        tempAccountAmount = trans.RequestList[i].Amount;
                        if (!multiPayment_AmountValidity(tempAccountAmount))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_AMOUNT;
                            return result;
                        }

                        // The sum of the entry amounts must equal the total amount, or the result
                        // is 162. For example, entries of 5000 and 3000 need a total of "8000".
                        tempAmount += Convert.ToUInt64(tempAccountAmount);

                        tempAccountPayerId = trans.RequestList[i].PayerID;
                        if (!PayerIDValidity(tempAccountPayerId))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_PAYERID;
                            return result;
                        }

                        // Each entry is sent as "account,amount,payer;". An empty payer leaves the
                        // third field empty, as in "123,5000,;". The whole text is limited to 400
                        // characters.
                        multiPaydatafields += trans.RequestList[i].AccountID + "," + trans.RequestList[i].Amount
                        + "," + trans.RequestList[i].PayerID + ";";
                    }
                    if (tempAmount != Convert.ToUInt64(trans.Amount))
                    {
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;
                        return result;
                    }
                    if (multiPaydatafields.Length <= 0 || multiPaydatafields.Length > 400)
                    {
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                        return result;
                    }

                    tempH = null;
                    tempH = System.Text.Encoding.ASCII.GetBytes(multiPaydatafields);
                    DataToSend[c] = 0xb7;
                    c++;
                    ushort tempLth = (ushort)tempH.Length;
                    // Lengths of 255 or more are sent as 0xFF followed by the length in two bytes,
                    // in BitConverter order. For example, 300 becomes FF 2C 01 on a little-endian
                    // machine.
                    if (tempLth < 255)
                    {
                        DataToSend[c] = (byte)tempLth;
                        c++;
                    }
                    else
                    {
                        DataToSend[c] = (byte)0xff;
                        c++;
                        byte[] Buffer = new byte[2];
                        Buffer = BitConverter.GetBytes(tempLth);
                        for (i = 0; i < Buffer.Length; i++)
                        {
                            DataToSend[c] = Buffer[i];
                            c++;
                        }
                    }

                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        c++;
                    }
                    //printDetail
                    DataToSend[c] = 0xb8;
                    c++;
                    // The print-detail flag is always sent as a single byte with length 1.
                    DataToSend[c] = 0x01;
                    c++;
                    DataToSend[c] = trans.PrintDetail;
                    c++;
                }

                //MerchMsg
                if (trans.MerchantMsg.Length != 0)
                {
                    string TempMessage = ConvertUniToIransystem(trans.MerchantMsg);
                    byte[] TempMr = null;
                    // The converter output is "\xNN" text. Removing ":", "0x" and "\x" leaves bare
                    // hex pairs that are parsed two characters at a time. An odd count of
                    // characters is rejected with 171.
                    string TempMessage2 = TempMessage.ToUpper();
                    string TempMessage3 = TempMessage2.Replace(":", "");
                    string TempMessage4 = TempMessage3.Replace("0x", "");
                    string TempMessage5 = TempMessage4.Replace("\\x", "");
                    string TempMessage6 = TempMessage5.Replace("\\X", "");

                    if (TempMessage6.Length % 2 == 0)
                    {
                        int l = TempMessage6.Length;
                        TempMr = new byte[l / 2];
                        for (i = 0; i < l; i += 2) TempMr[i / 2] = Convert.ToByte(TempMessage6.Substring(i, 2), 16);
                        // After conversion, the merchant message in this builder may be at most
                        // 160 bytes.
                        if (TempMr.Length > 160)
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                            return result;
                        }
                    }
                    else
                    {
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                        return result;
                    }
                    DataToSend[c] = 0xb6;
                    c++;
                    DataToSend[c] = (byte)TempMr.Length;
                    c++;
                    for (i = 0; i < TempMr.Length; i++)
                    {
                        DataToSend[c] = TempMr[i];
                        c++;
                    }
                }
                //MerchAdditionalData
                if (trans.MerchantadditionalData.Length != 0)
                {
                    DataToSend[c] = 0xb9;
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.MerchantadditionalData);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        c++;
                    }
                }
                //CRC
                try
                {
                    CRCTool crcTool = new CRCTool();
                    byte[] tempData = new byte[c];
                    for (i = 0; i < c; i++)
                    {
                        tempData[i] = DataToSend[i];
                    }
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 CRC_Val = (UInt16)crcTool.crctablefast(tempData);
                    byte[] data = new byte[2];
                    data = BitConverter.GetBytes(CRC_Val);
                    for (i = 0; i < data.Length; i++)
                    {
                        DataToSend[c] = data[i];
                        c++;
                    }
                }
                catch (Exception)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    return result;
                }
                //..
                temp_len = c;
                lenCRC = temp_len + 4;
                FullDataToSend = new byte[lenCRC];
                temp = "";
                temp = lenCRC.ToString().PadLeft(4, '0');
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(temp);
                for (c = 0; c < tempT.Length; c++)
                {
                    FullDataToSend[c] = tempT[c];
                }
                int j = 0;
                for (i = c; i < lenCRC; i++)
                {
                    FullDataToSend[i] = DataToSend[j];
                    j++;
                }
            }
            catch (Exception)
            {
                result.ReturnCode = (int)Result.return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;//خطا در ساختن درخواست
                return result;
            }

            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {

                try
                {
                    try
                    {
                        synchronousClient.SendClient(FullDataToSend);
                    }
                    catch (Exception ex)
                    {
                        string err = ex.Message.ToString();
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED; // Error Send Data
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    string error = "";
                    error = ex.Message.ToString();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_FAILED;// Error Start Connect
                    return result;
                }

                try
                {
                    byte[] RData = new byte[1024];
                    int RLen = 0;
                    RLen = synchronousClient.GetClient(RData);
                    if (RLen == 0)
                    {
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                        return result;
                    }
                    byte[] ReciveData = new byte[RLen];
                    for (i = 0; i < RLen; i++)
                    {
                        ReciveData[i] = RData[i];
                    }
                    result = ExtractReceiveBytes(ReciveData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    synchronousClient.ShutDown();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                    return result;
                }
            }//END TCPIP
            else
            { // SerialPort
                if (Connection.POS_Serial_Port == null)
                {
                    Connection.POS_Serial_Port = new SerialPort(Connection.PC_PORT.PortName, Connection.PC_PORT.BaudRate, Connection.PC_PORT.Parity, Connection.PC_PORT.DataBits, Connection.PC_PORT.StopBits);
                }
                SerialPort POS_Serial_Port = Connection.POS_Serial_Port;

                POS_Serial_Port.Handshake = Handshake.None; //RequestToSend
                POS_Serial_Port.WriteTimeout = 15000;
                POS_Serial_Port.ReadTimeout = Connection.PC_PORT.ReadTimeout;

                try
                {
                    SerialPortClose(POS_Serial_Port);
                    POS_Serial_Port.Open();
                }
                catch (InvalidOperationException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // trying to open an already open port
                }
                catch (ArgumentOutOfRangeException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // the port name does not begin with "COM" or  the file type of the port is not supported
                }
                catch (ArgumentException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // Parameter is null or the string is empty or contains the intrinsic null character
                }
                catch (IOException)
                {
                    // The port is in an invalid state or an attempt to set the state of the underlying port failed. For example, 
                    // the parameters passed from this SerialPort object were invalid.
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_STATE;
                    return result;
                }
                catch (UnauthorizedAccessException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                    return result; // Access is denied to the port.
                }

                try
                {
                    POS_Serial_Port.Write(FullDataToSend, 0, FullDataToSend.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                    return result; // buffer passed is null
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // The specified port is not open. 
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // offset or count is less than 0 
                }
                catch (ArgumentException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // offset plus count is greater than the length of the input.Length
                }
                catch (TimeoutException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                    return result; // The operation did not complete before the time-out period ended. 
                }

                try
                {
                    int bytesRecAll = 0;
                    TimeSpan rtimeout = new TimeSpan(0, 0, 0, 0, POS_Serial_Port.ReadTimeout);
                    System.DateTime timeoutDateTime = System.DateTime.Now;

                    int TmpBytesToRead = 0;
                    while (System.DateTime.Now < timeoutDateTime + rtimeout)
                    {
                        try
                        {
                            TmpBytesToRead = bytesRecAll;
                            Thread.Sleep(20);
                            bytesRecAll = POS_Serial_Port.BytesToRead;
                            if (bytesRecAll == TmpBytesToRead && bytesRecAll != 0)
                            {
                                break;
                            }
                        }
                        catch (IOException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                        catch (InvalidOperationException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                    }

                    if (bytesRecAll == 0)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;// Receive Timeout
                        return result;
                    }

                    // Read whatever is there
                    byte[] RData = new byte[bytesRecAll];
                    int RLen = 0;

                    try
                    {
                        RLen = POS_Serial_Port.Read(RData, 0, bytesRecAll);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                        return result; // buffer is null.
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        return result; //The specified port is not open.
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                        return result; // offset or count is less than 0.
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                        return result; // offset plus count is greater than the length of the input.Length
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC; // Receive Timeout
                        return result; // No bytes were available to read. 
                    }

                    SerialPortClose(POS_Serial_Port);
                    result = ExtractReceiveBytes(RData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    return result; // no information in received data
                }
            }
            // IS_FATAL_ERROR does not list RET_OK, so a successful reply also shuts the TCP client
            // down here.
            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR((Result.return_codes)result.ReturnCode))
                {
                    synchronousClient.ShutDown();
                }
            }
            return result;
        }



        /// <summary>
        /// Lowercase hex with two characters per byte. For example, {0x0A, 0xFF} gives "0aff".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }
        /// <summary>
        /// Reads two hex characters per byte. An odd trailing character is ignored, because the
        /// last Substring would run past the end and throws instead.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
        /// <summary>
        /// The general builder. It uses a 2048-byte buffer because the merchant message may be up
        /// to 512 converted bytes here.
        /// </summary>
        private Result RunTransaction(Connection connect, TransInfo trans)
        {
            ulong tempAmount = 0;
            string tempAccountId = "";
            string tempAccountAmount = "";
            string tempAccountPayerId = "";
            string multiPaydatafields = "";
            byte[] tempB = null;
            byte[] DataToSend = new byte[2048];
            byte[] FullDataToSend = null;
            byte[] tempT = null;
            byte[] tempH = null;

            int i, c;
            int temp_len = 0;
            int lenCRC = 0;
            string temp = "";

            //تست اوليه اطلاعات
            Result result = CheckTransInfo(trans);
            if (result.ReturnCode != (int)Result.return_codes.RET_OK) return result;

            string DataFarsiPercha = "";


            try
            {
                c = 0;
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllType);
                //Type
                DataToSend[c] = 0xa0;
                // DataFarsiPercha is a text trace of the tags and values written. It is not part
                // of the frame.
                DataFarsiPercha += "A0";
                c++;
                DataToSend[c] = (byte)tempT.Length;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllVersion);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //Version
                DataToSend[c] = 0xa1;
                DataFarsiPercha += ", A1";
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }

                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.ProcessCode);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //TransactionCode
                DataToSend[c] = 0xa2;
                DataFarsiPercha += ", A2";
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                //PcID
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.PcID);
                DataToSend[c] = 0xa4;
                DataFarsiPercha += ", A4";
                c++;
                UInt16 tempLen = (UInt16)tempT.Length;
                DataToSend[c] = (byte)tempLen;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                //RequestID
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") || (trans.ProcessCode == "21")
                    || (trans.ProcessCode == "02") || (trans.ProcessCode == "05") || (trans.ProcessCode == "16")
                    || (trans.ProcessCode == "04") || (trans.ProcessCode == "24") || (trans.ProcessCode == "25"))
                {
                    // In this builder the request id tag is sent only when a request id was given.
                    if (trans.RequestID.Length != 0)
                    {
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.RequestID);
                        DataToSend[c] = 0xba;
                        DataFarsiPercha += ", BA";
                        c++;
                        DataToSend[c] = (byte)tempT.Length;
                        c++;
                        for (i = 0; i < tempT.Length; i++)
                        {
                            DataToSend[c] = tempT[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }
                }

                //Amount
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") || (trans.ProcessCode == "21")
                    || (trans.ProcessCode == "02") || (trans.ProcessCode == "05") || (trans.ProcessCode == "04")
                    || (trans.ProcessCode == "11") || (trans.ProcessCode == "12") || (trans.ProcessCode == "13")
                    || (trans.ProcessCode == "24"))
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.Amount);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb0;
                    DataFarsiPercha += ", B0";
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    tempT = null;
                }
                //PayerID
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18")
                    || (trans.ProcessCode == "02") || (trans.ProcessCode == "12") || (trans.ProcessCode == "13")
                     || (trans.ProcessCode == "26"))
                {
                    if (trans.PayerID.Length != 0)
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayerID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb1;
                        DataFarsiPercha += ", B1";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }
                }
                //AccountID
                if ((trans.ProcessCode == "02") || (trans.ProcessCode == "13"))
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.AccountID);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb2;
                    DataFarsiPercha += ", B2";
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    tempT = null;
                }

                //BillID , PayID
                if (trans.ProcessCode == "05")
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.BillID);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb3;
                    DataFarsiPercha += ", B3";
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayID);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb4;
                    DataFarsiPercha += ", B4";
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    tempT = null;
                }

                //RequestMsg
                if (trans.ProcessCode == "06")
                {
                    byte[] tempM1 = null;
                    byte[] tempM2 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgFa);
                    tempM1 = new byte[tempM2.Length];
                    Array.Copy(tempM2, tempM1, tempM2.Length);
                    byte[] tempM3 = null;
                    byte[] tempM4 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgEn);
                    tempM3 = new byte[tempM4.Length];
                    Array.Copy(tempM4, tempM3, tempM4.Length);
                    DataToSend[c] = 0xe2;
                    c++;
                    DataToSend[c] = (byte)tempM1.Length;
                    c++;
                    for (i = 0; i < tempM1.Length; i++)
                    {
                        DataToSend[c] = tempM1[i];
                        c++;
                    }
                    DataToSend[c] = 0xe3;
                    c++;
                    DataToSend[c] = (byte)tempM3.Length;
                    c++;
                    for (i = 0; i < tempM3.Length; i++)
                    {
                        DataToSend[c] = tempM3[i];
                        c++;
                    }
                }

                //MultiPayment Data 
                if (trans.ProcessCode == "04")
                {
                    if ((trans.RequestList.Length == 0) || trans.RequestList.Length > 10)
                    {
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                        return result;
                    }

                    for (i = 0; i < trans.RequestList.Length; i++)
                    {
                        if (trans.RequestList[i].AccountID == null)
                            break;

                        tempAccountId = trans.RequestList[i].AccountID;
                        if (!multiPayment_AccountIDValidity(tempAccountId))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;
                            return result;
                        }

                        tempAccountAmount = trans.RequestList[i].Amount;
                        if (!multiPayment_AmountValidity(tempAccountAmount))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_AMOUNT;
                            return result;
                        }

                        tempAmount += Convert.ToUInt64(tempAccountAmount);

                        tempAccountPayerId = trans.RequestList[i].PayerID;
                        if (!PayerIDValidity(tempAccountPayerId))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_PAYERID;
                            return result;
                        }

                        multiPaydatafields = multiPaydatafields + trans.RequestList[i].AccountID + "," + trans.RequestList[i].Amount
                        + "," + trans.RequestList[i].PayerID + ";";
                    }
                    if (tempAmount != Convert.ToUInt64(trans.Amount))
                    {
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;
                        return result;
                    }
                    if (multiPaydatafields.Length <= 0 || multiPaydatafields.Length > 400)
                    {
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                        return result;
                    }

                    tempH = null;
                    tempH = System.Text.Encoding.ASCII.GetBytes(multiPaydatafields);
                    DataToSend[c] = 0xb7;
                    DataFarsiPercha += ", B7";
                    c++;
                    ushort tempLth = (ushort)tempH.Length;
                    if (tempLth < 255)
                    {
                        DataToSend[c] = (byte)tempLth;
                        c++;
                    }
                    else
                    {
                        DataToSend[c] = (byte)0xff;
                        c++;
                        byte[] Buffer = new byte[2];
                        Buffer = BitConverter.GetBytes(tempLth);
                        for (i = 0; i < Buffer.Length; i++)
                        {
                            DataToSend[c] = Buffer[i];
                            c++;
                        }
                    }
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    //printDetail
                    DataToSend[c] = 0xb8;
                    DataFarsiPercha += ", B8";
                    c++;
                    DataToSend[c] = 0x01;
                    c++;
                    DataToSend[c] = trans.PrintDetail;
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }

                //MerchMsg
                System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
                if (trans.MerchantMsg.Length != 0)
                {
                    string tempLine = "";
                    string tempLine3 = "";
                    // Carriage returns are removed and the lines reversed, so the last line of the
                    // message comes first. Each line ends in CRLF. For example, "ab\r\ncd" becomes
                    // "cd\r\nab\r\n".
                    string[] tempLine4 = trans.MerchantMsg.Split('\r');
                    for (int tempLe = 0; tempLe < tempLine4.Length; tempLe++)
                    {
                        tempLine3 += tempLine4[tempLe];
                    }
                    string[] tempLine5 = tempLine3.Split('\n');
                    for (int tempLebth = tempLine5.Length - 1; tempLebth >= 0; tempLebth--)
                    {
                        tempLine += tempLine5[tempLebth] + "\r\n";
                    }

                    string TempMessage = ConvertUniToIransystem(tempLine); ;//تبديل اطلاعات اوليه به کد ه

                    byte[] TempMr = null;
                    string TempMessage2 = TempMessage.ToUpper();
                    string TempMessage3 = TempMessage2.Replace(":", "");
                    string TempMessage4 = TempMessage3.Replace("0x", "");
                    string TempMessage5 = TempMessage4.Replace("\\x", "");
                    string TempMessage6 = TempMessage5.Replace("\\X", "");
                    if (TempMessage6.Length % 2 == 0)
                    {
                        int l = TempMessage6.Length;
                        TempMr = new byte[l / 2];
                        for (i = 0; i < l; i += 2) TempMr[i / 2] = Convert.ToByte(TempMessage6.Substring(i, 2), 16);
                        if (TempMr.Length > 512)
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                            return result;
                        }
                    }
                    else { result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE; return result; }
                    DataToSend[c] = 0xb6;
                    DataFarsiPercha += ", B6";
                    c++;
                    Console.WriteLine("*****************************");
                    Console.WriteLine("index:" + c.ToString());
                    // For 255 bytes or more, the marker 0xFF is followed by the low byte, then the
                    // high byte. For example, 300 becomes FF 2C 01, the same order the 0xB7 tag
                    // uses on a little-endian machine.
                    if (TempMr.Length < 255)
                    {
                        DataToSend[c] = (byte)TempMr.Length;
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    else
                    {
                        DataToSend[c] = (byte)0xff;
                        DataFarsiPercha += " FF";
                        c++;
                        int tempLx = TempMr.Length;
                        DataToSend[c] = (byte)tempLx;
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                        DataToSend[c] = (byte)((tempLx & 0xFF00) >> 8);
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }

                    for (i = 0; i < TempMr.Length; i++)
                    {
                        DataToSend[c] = TempMr[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                }
                //MerchAdditionalData
                if (trans.MerchantadditionalData.Length != 0)
                {
                    DataToSend[c] = 0xb9;
                    DataFarsiPercha += ", B9";
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.MerchantadditionalData);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                }
                //BarcodeType
                if (trans.BarcodeType.Length != 0)
                {
                    DataToSend[c] = 0xbd;
                    DataFarsiPercha += ", BD";
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.BarcodeType);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                }
                //BarcodeNum
                if (trans.BarcodeNum.Length != 0)
                {
                    // The barcode number goes under tag 0x1E. Both barcode values are sent as
                    // UTF-8 with a one-byte length.
                    DataToSend[c] = 0x1e;
                    DataFarsiPercha += ", 1E";
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.BarcodeNum);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                }
                //CRC
                try
                {
                    CRCTool crcTool = new CRCTool();
                    byte[] tempData = new byte[c];
                    for (i = 0; i < c; i++)
                    {
                        tempData[i] = DataToSend[i];
                    }
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 CRC_Val = (UInt16)crcTool.crctablefast(tempData);
                    byte[] data = new byte[2];
                    data = BitConverter.GetBytes(CRC_Val);
                    for (i = 0; i < data.Length; i++)
                    {
                        DataToSend[c] = data[i];
                        c++;
                    }
                }
                catch (Exception)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    return result;
                }

                //..
                temp_len = c;
                lenCRC = temp_len + 4;
                FullDataToSend = new byte[lenCRC];
                temp = "";
                temp = lenCRC.ToString().PadLeft(4, '0');
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(temp);
                for (c = 0; c < tempT.Length; c++)
                {
                    FullDataToSend[c] = tempT[c];
                }
                int j = 0;
                for (i = c; i < lenCRC; i++)
                {
                    FullDataToSend[i] = DataToSend[j];
                    j++;
                }
            }
            catch (Exception)
            {
                result.ReturnCode = (int)Result.return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;//خطا در ساختن درخواست
                return result;
            }

            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {

                try
                {
                    if (trans.ProcessCode != "22" || trans.ProcessCode != "23")
                    {
                        // Each request here opens its own TCP connection before sending.
                        synchronousClient.StartClient(connect.POS_IP, connect.POS_PORTtcp, connect.POSPC_TCPCOMMU_SocketRecTimeout, 0);
                    }
                    try
                    {
                        synchronousClient.SendClient(FullDataToSend);
                    }
                    catch (Exception ex)
                    {
                        string err = ex.Message.ToString();
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED; // Error Send Data
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    string error = "";
                    error = ex.Message.ToString();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_FAILED;// Error Start Connect
                    return result;
                }

                try
                {
                    byte[] RData = new byte[1024];
                    int RLen = 0;
                    RLen = synchronousClient.GetClient(RData);
                    if (RLen == 0)
                    {
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                        return result;
                    }
                    byte[] ReciveData = new byte[RLen];
                    for (i = 0; i < RLen; i++)
                    {
                        ReciveData[i] = RData[i];
                    }
                    result = ExtractReceiveBytes(ReciveData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    synchronousClient.ShutDown();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                    return result;
                }
            }//END TCPIP
            else
            { // SerialPort
                if (Connection.POS_Serial_Port == null)
                {
                    Connection.POS_Serial_Port = new SerialPort(Connection.PC_PORT.PortName, Connection.PC_PORT.BaudRate, Connection.PC_PORT.Parity, Connection.PC_PORT.DataBits, Connection.PC_PORT.StopBits);
                }
                SerialPort POS_Serial_Port = Connection.POS_Serial_Port;

                POS_Serial_Port.Handshake = Handshake.None; //RequestToSend
                POS_Serial_Port.WriteTimeout = 15000;
                POS_Serial_Port.ReadTimeout = Connection.PC_PORT.ReadTimeout;

                try
                {
                    SerialPortClose(POS_Serial_Port);
                    POS_Serial_Port.Open();
                }
                catch (InvalidOperationException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // trying to open an already open port
                }
                catch (ArgumentOutOfRangeException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // the port name does not begin with "COM" or  the file type of the port is not supported
                }
                catch (ArgumentException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // Parameter is null or the string is empty or contains the intrinsic null character
                }
                catch (IOException)
                {
                    // The port is in an invalid state or an attempt to set the state of the underlying port failed. For example, 
                    // the parameters passed from this SerialPort object were invalid.
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_STATE;
                    return result;
                }
                catch (UnauthorizedAccessException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                    return result; // Access is denied to the port.
                }

                try
                {
                    POS_Serial_Port.Write(FullDataToSend, 0, FullDataToSend.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                    return result; // buffer passed is null
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // The specified port is not open. 
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // offset or count is less than 0 
                }
                catch (ArgumentException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // offset plus count is greater than the length of the input.Length
                }
                catch (TimeoutException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                    return result; // The operation did not complete before the time-out period ended. 
                }

                try
                {
                    int bytesRecAll = 0;
                    TimeSpan rtimeout = new TimeSpan(0, 0, 0, 0, POS_Serial_Port.ReadTimeout);
                    System.DateTime timeoutDateTime = System.DateTime.Now;

                    int TmpBytesToRead = 0;
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    // This wait is fixed at 30 seconds and ignores ReadTimeout, unlike
                    // RunDebitTransaction.
                    while (sw.Elapsed.TotalSeconds < 30)
                    {
                        try
                        {
                            TmpBytesToRead = bytesRecAll;
                            Thread.Sleep(20);
                            bytesRecAll = POS_Serial_Port.BytesToRead;
                            if (bytesRecAll == TmpBytesToRead && bytesRecAll != 0)
                            {
                                break;
                            }
                        }
                        catch (IOException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                        catch (InvalidOperationException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                    }

                    if (bytesRecAll == 0)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;// Receive Timeout
                        return result;
                    }

                    // Read whatever is there
                    byte[] RData = new byte[bytesRecAll];
                    int RLen = 0;

                    try
                    {
                        RLen = POS_Serial_Port.Read(RData, 0, bytesRecAll);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                        return result; // buffer is null.
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        return result; //The specified port is not open.
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                        return result; // offset or count is less than 0.
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                        return result; // offset plus count is greater than the length of the input.Length
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC; // Receive Timeout
                        return result; // No bytes were available to read. 
                    }

                    SerialPortClose(POS_Serial_Port);
                    result = ExtractReceiveBytes(RData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    return result; // no information in received data
                }
            }

            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR((Result.return_codes)result.ReturnCode))
                {
                    synchronousClient.ShutDown();
                }
            }
            return result;
        }

        /// <summary>
        /// Sends str as raw UTF-8 with no length prefix, TLV or CRC. The reply is read but not
        /// parsed, so a successful call returns a Result with the ReturnCode a new Result starts
        /// with.
        /// </summary>
        private Result Ready_cancel(Connection connect, string str)
        {
            int i;
            Result result = new Result();
            byte[] strByte;
            try
            {

                strByte = System.Text.Encoding.UTF8.GetBytes(str);
            }
            catch (Exception)
            {
                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_STR;
                return result;
            }

            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                try
                {
                    try
                    {
                        synchronousClient.SendClient(strByte);
                    }
                    catch (Exception)
                    {
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED; // Error Send Data
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    str = ex.Message.ToString();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_FAILED;// Error Start Connect
                    return result;
                }

                try
                {
                    byte[] tempDataReceived = new byte[1024];
                    int iRx = 0;

                    iRx = synchronousClient.GetClient(tempDataReceived);
                    if (iRx == 0)
                    {
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                        return result;
                    }
                    byte[] tempReceivedData = new byte[iRx];
                    for (i = 0; i < iRx; i++)
                    {
                        tempReceivedData[i] = tempDataReceived[i];
                    }
                }
                catch (Exception)
                {
                    synchronousClient.ShutDown();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                    return result;
                }
            }//END TCPIP
            else
            {
                SerialPort POS_Serial_Port = new SerialPort();

                try
                {
                    // Reuses the shared port if one exists, opening it only when it is closed.
                    // Otherwise it configures a new local port that is not stored in Connection.
                    if (Connection.POS_Serial_Port != null)
                    {
                        POS_Serial_Port = Connection.POS_Serial_Port;
                        if (!Connection.POS_Serial_Port.IsOpen)
                        {
                            POS_Serial_Port.Open();
                        }
                    }
                    else
                    {
                        POS_Serial_Port.PortName = Connection.PC_PORT.PortName;
                        POS_Serial_Port.BaudRate = Connection.PC_PORT.BaudRate;
                        POS_Serial_Port.Parity = Connection.PC_PORT.Parity;
                        POS_Serial_Port.DataBits = Connection.PC_PORT.DataBits;
                        POS_Serial_Port.StopBits = Connection.PC_PORT.StopBits;
                        POS_Serial_Port.Handshake = Handshake.None; //RequestToSend
                        POS_Serial_Port.WriteTimeout = 15000;
                        POS_Serial_Port.ReadTimeout = Connection.PC_PORT.ReadTimeout;

                        POS_Serial_Port.Open();
                    }
                }
                catch (InvalidOperationException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // trying to open an already open port
                }
                catch (ArgumentOutOfRangeException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // the port name does not begin with "COM" or  the file type of the port is not supported
                }
                catch (ArgumentException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // Parameter is null or the string is empty or contains the intrinsic null character
                }
                catch (IOException)
                {
                    // The port is in an invalid state or an attempt to set the state of the underlying port failed. For example, 
                    // the parameters passed from this SerialPort object were invalid.
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_STATE;
                    return result;
                }
                catch (UnauthorizedAccessException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                    return result; // Access is denied to the port.
                }

                try
                {
                    POS_Serial_Port.Write(strByte, 0, strByte.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                    return result; // buffer passed is null
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // The specified port is not open. 
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // offset or count is less than 0 
                }
                catch (ArgumentException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // offset plus count is greater than the length of the input.Length
                }
                catch (TimeoutException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                    return result; // The operation did not complete before the time-out period ended. 
                }

                try
                {
                    int bytesRecAll = 0;
                    TimeSpan rtimeout = new TimeSpan(0, 0, 0, 0, POS_Serial_Port.ReadTimeout);
                    System.DateTime timeoutDateTime = System.DateTime.Now;

                    int TmpBytesToRead = 0;
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    while (sw.Elapsed.TotalSeconds < 30)
                    {
                        try
                        {
                            TmpBytesToRead = bytesRecAll;
                            Thread.Sleep(20);
                            bytesRecAll = POS_Serial_Port.BytesToRead;
                            if (bytesRecAll == TmpBytesToRead && bytesRecAll != 0)
                            {
                                break;
                            }
                        }
                        catch (IOException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                        catch (InvalidOperationException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                    }

                    if (bytesRecAll == 0)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;// Receive Timeout
                        return result;
                    }

                    // Read whatever is there
                    byte[] RData = new byte[bytesRecAll];
                    int RLen = 0;

                    try
                    {
                        RLen = POS_Serial_Port.Read(RData, 0, bytesRecAll);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                        return result; // buffer is null.
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        return result; //The specified port is not open.
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                        return result; // offset or count is less than 0.
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                        return result; // offset plus count is greater than the length of the input.Length
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC; // Receive Timeout
                        return result; // No bytes were available to read. 
                    }
                    SerialPortClose(POS_Serial_Port);
                }
                catch (Exception)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    return result; // no information in received data
                }
            }
            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR((Result.return_codes)result.ReturnCode))
                {
                    synchronousClient.ShutDown();
                }
            }
            return result;
        }


        /// <summary>
        /// Sends the same fields as RunTransaction plus AutoSettle (tag 0xBB) for codes 01, 02 and
        /// 04 and ReferenceID (tag 0xB5) for codes 22 and 23. Amount, payer, account, bill and
        /// message tags are nested inside the request-id block, so they are sent only for process
        /// codes in that list.
        /// </summary>
        private Result Veri_Rev_RunTransaction(Connection connect, TransInfo trans)
        {

            ulong tempAmount = 0;
            string tempAccountId = "";
            string tempAccountAmount = "";
            string tempAccountPayerId = "";
            string multiPaydatafields = "";
            byte[] tempB = null;
            byte[] DataToSend = new byte[1024];
            byte[] FullDataToSend = null;
            byte[] tempT = null;
            byte[] tempH = null;

            int i, c;
            int temp_len = 0;
            int lenCRC = 0;
            string temp = "";

            // CheckTransInfo زير تابع تست اوليه اطلاعات
            Result result = CheckTransInfo(trans);
            if (result.ReturnCode != (int)Result.return_codes.RET_OK) return result;

            string DataFarsiPercha = "";


            try
            {

                c = 0;
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllType);
                //Type
                DataToSend[c] = 0xa0;
                DataFarsiPercha += "A0";
                c++;
                DataToSend[c] = (byte)tempT.Length;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllVersion);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //Version
                DataToSend[c] = 0xa1;
                DataFarsiPercha += ", A1";
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.ProcessCode);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //TransactionCode
                DataToSend[c] = 0xa2;
                DataFarsiPercha += ", A2";
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                //PcID
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.PcID);
                DataToSend[c] = 0xa4;
                DataFarsiPercha += ", A4";
                c++;
                UInt16 tempLen = (UInt16)tempT.Length;
                DataToSend[c] = (byte)tempLen;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                //RequestID
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") || (trans.ProcessCode == "21")
                    || (trans.ProcessCode == "02") || (trans.ProcessCode == "05") || (trans.ProcessCode == "16")
                 || (trans.ProcessCode == "04"))
                {
                    if (trans.RequestID.Length != 0)
                    {

                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.RequestID);
                        DataToSend[c] = 0xba;
                        DataFarsiPercha += ", BA";
                        c++;
                        DataToSend[c] = (byte)tempT.Length;
                        c++;
                        for (i = 0; i < tempT.Length; i++)
                        {
                            DataToSend[c] = tempT[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }
                    //Amount
                    if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") || (trans.ProcessCode == "21")
                         || (trans.ProcessCode == "02") || (trans.ProcessCode == "05") || (trans.ProcessCode == "04")
                         || (trans.ProcessCode == "11") || (trans.ProcessCode == "12") || (trans.ProcessCode == "13"))
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.Amount);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb0;
                        DataFarsiPercha += ", B0";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }
                    //PayerID
                    if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") ||
                        (trans.ProcessCode == "02") || (trans.ProcessCode == "12") || (trans.ProcessCode == "13"))
                    {
                        if (trans.PayerID.Length != 0)
                        {

                            tempT = null;
                            tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayerID);
                            tempH = null;
                            tempH = ByteArray2BCD(tempT);
                            DataToSend[c] = 0xb1;
                            DataFarsiPercha += ", B1";
                            c++;
                            DataToSend[c] = (byte)tempH.Length;
                            c++;
                            for (i = 0; i < tempH.Length; i++)
                            {
                                DataToSend[c] = tempH[i];
                                DataFarsiPercha += " " + DataToSend[c];
                                c++;
                            }
                            tempT = null;
                        }
                    }

                    //AccountID
                    if ((trans.ProcessCode == "02") || (trans.ProcessCode == "13"))
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.AccountID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb2;
                        DataFarsiPercha += ", B2";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }


                    //BillID , PayID
                    if (trans.ProcessCode == "05")
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.BillID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb3;
                        DataFarsiPercha += ", B3";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb4;
                        DataFarsiPercha += ", B4";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }

                    //RequestMsg
                    if (trans.ProcessCode == "06")
                    {
                        byte[] tempM1 = null;
                        byte[] tempM2 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgFa);
                        tempM1 = new byte[tempM2.Length];
                        Array.Copy(tempM2, tempM1, tempM2.Length);
                        byte[] tempM3 = null;
                        byte[] tempM4 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgEn);
                        tempM3 = new byte[tempM4.Length];
                        Array.Copy(tempM4, tempM3, tempM4.Length);
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes("1");
                        DataToSend[c] = 0xe1;
                        c++;
                        DataToSend[c] = (byte)tempT.Length;
                        c++;
                        for (i = 0; i < tempT.Length; i++)
                        {
                            DataToSend[c] = tempT[i];
                            c++;
                        }
                        DataToSend[c] = 0xe2;
                        c++;
                        DataToSend[c] = (byte)tempM1.Length;
                        c++;
                        for (i = 0; i < tempM1.Length; i++)
                        {
                            DataToSend[c] = tempM1[i];
                            c++;
                        }
                        DataToSend[c] = 0xe3;
                        c++;
                        DataToSend[c] = (byte)tempM3.Length;
                        c++;
                        for (i = 0; i < tempM3.Length; i++)
                        {
                            DataToSend[c] = tempM3[i];
                            c++;
                        }
                    }

                    //MultiPayment Data 
                    if (trans.ProcessCode == "04")
                    {
                        if ((trans.RequestList.Length == 0) || trans.RequestList.Length > 10)
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                            return result;
                        }

                        for (i = 0; i < trans.RequestList.Length; i++)
                        {
                            if (trans.RequestList[i].AccountID == null)
                                break;

                            tempAccountId = trans.RequestList[i].AccountID;
                            if (!multiPayment_AccountIDValidity(tempAccountId))
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;
                                return result;
                            }

                            tempAccountAmount = trans.RequestList[i].Amount;
                            if (!multiPayment_AmountValidity(tempAccountAmount))
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_AMOUNT;
                                return result;
                            }

                            tempAmount += Convert.ToUInt64(tempAccountAmount);

                            tempAccountPayerId = trans.RequestList[i].PayerID;
                            if (!PayerIDValidity(tempAccountPayerId))
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_PAYERID;
                                return result;
                            }

                            multiPaydatafields = multiPaydatafields + trans.RequestList[i].AccountID + "," + trans.RequestList[i].Amount
                            + "," + trans.RequestList[i].PayerID + ";";
                        }
                        if (tempAmount != Convert.ToUInt64(trans.Amount))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;
                            return result;
                        }
                        if (multiPaydatafields.Length <= 0 || multiPaydatafields.Length > 400)
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                            return result;
                        }

                        tempH = null;
                        tempH = System.Text.Encoding.ASCII.GetBytes(multiPaydatafields);
                        DataToSend[c] = 0xb7;
                        DataFarsiPercha += ", B7";
                        c++;
                        ushort tempLth = (ushort)tempH.Length;
                        if (tempLth < 255)
                        {
                            DataToSend[c] = (byte)tempLth;
                            c++;
                        }
                        else
                        {
                            DataToSend[c] = (byte)0xff;
                            c++;
                            byte[] Buffer = new byte[2];
                            Buffer = BitConverter.GetBytes(tempLth);
                            for (i = 0; i < Buffer.Length; i++)
                            {
                                DataToSend[c] = Buffer[i];
                                c++;
                            }
                        }

                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        //printDetail
                        DataToSend[c] = 0xb8;
                        DataFarsiPercha += ", B8";
                        c++;
                        DataToSend[c] = 0x01;
                        c++;
                        DataToSend[c] = trans.PrintDetail;
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }

                    //MerchMsg
                    if (trans.MerchantMsg.Length != 0)
                    {
                        string TempMessage = ConvertUniToIransystem(trans.MerchantMsg);//تبديل اطلاعات اوليه به کد ه
                        byte[] TempMr = null;
                        string TempMessage2 = TempMessage.ToUpper();
                        string TempMessage3 = TempMessage2.Replace(":", "");
                        string TempMessage4 = TempMessage3.Replace("0x", "");
                        string TempMessage5 = TempMessage4.Replace("\\x", "");
                        string TempMessage6 = TempMessage5.Replace("\\X", "");
                        if (TempMessage6.Length % 2 == 0)
                        {
                            int l = TempMessage6.Length;
                            TempMr = new byte[l / 2];
                            for (i = 0; i < l; i += 2) TempMr[i / 2] = Convert.ToByte(TempMessage6.Substring(i, 2), 16);
                            if (TempMr.Length > 160)
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                                return result;
                            }
                        }
                        else { result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE; return result; }
                        DataToSend[c] = 0xb6;
                        DataFarsiPercha += ", B6";
                        c++;
                        DataToSend[c] = (byte)TempMr.Length;
                        c++;
                        for (i = 0; i < TempMr.Length; i++)
                        {
                            DataToSend[c] = TempMr[i];
                            c++;
                        }
                    }
                }

                //MerchAdditionalData
                if (trans.MerchantadditionalData.Length != 0)
                {
                    DataToSend[c] = 0xb9;
                    DataFarsiPercha += ", B9";
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.MerchantadditionalData);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        c++;
                    }
                }
                //AutoSettle
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "02") || (trans.ProcessCode == "04"))
                {
                    DataToSend[c] = 0xbb;
                    DataFarsiPercha += ", BB";
                    c++;
                    // AutoSettle is sent as given. The public methods that route here set it to
                    // "1".
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.AutoSettle);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                }
                //ReferenceID
                if (trans.ProcessCode == "22" || trans.ProcessCode == "23")
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.ReferenceID);
                    tempH = null;
                    // The reference id is sent as packed BCD, with a leading zero nibble added for
                    // odd lengths.
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb5;
                    DataFarsiPercha += ", B5";
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    tempT = null;
                }
                //CRC
                try
                {
                    CRCTool crcTool = new CRCTool();
                    byte[] tempData = new byte[c];
                    for (i = 0; i < c; i++)
                    {
                        tempData[i] = DataToSend[i];
                    }
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 CRC_Val = (UInt16)crcTool.crctablefast(tempData);
                    byte[] data = new byte[2];
                    data = BitConverter.GetBytes(CRC_Val);
                    for (i = 0; i < data.Length; i++)
                    {
                        DataToSend[c] = data[i];
                        c++;
                    }
                }
                catch (Exception)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    return result;
                }
                //..
                temp_len = c;
                lenCRC = temp_len + 4;
                FullDataToSend = new byte[lenCRC];
                temp = "";
                temp = lenCRC.ToString().PadLeft(4, '0');
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(temp);
                for (c = 0; c < tempT.Length; c++)
                {
                    FullDataToSend[c] = tempT[c];
                }
                int j = 0;
                for (i = c; i < lenCRC; i++)
                {
                    FullDataToSend[i] = DataToSend[j];
                    j++;
                }
            }
            catch (Exception)
            {
                result.ReturnCode = (int)Result.return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;//خطا در ساختن درخواست
                return result;
            }

            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {

                try
                {
                    synchronousClient.StartClient(connect.POS_IP, connect.POS_PORTtcp, connect.POSPC_TCPCOMMU_SocketRecTimeout, 0);
                    try
                    {
                        synchronousClient.SendClient(FullDataToSend);
                    }
                    catch (Exception ex)
                    {
                        string err = ex.Message.ToString();
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED; // Error Send Data
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    string error = "";
                    error = ex.Message.ToString();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_FAILED;// Error Start Connect
                    return result;
                }

                try
                {
                    byte[] RData = new byte[1024];
                    int RLen = 0;
                    RLen = synchronousClient.GetClient(RData);
                    if (RLen == 0)
                    {
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                        return result;
                    }
                    byte[] ReciveData = new byte[RLen];
                    for (i = 0; i < RLen; i++)
                    {
                        ReciveData[i] = RData[i];
                    }
                    result = ExtractReceiveBytes(ReciveData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    synchronousClient.ShutDown();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                    return result;
                }
            }//END TCPIP
            else
            { // SerialPort
                if (Connection.POS_Serial_Port == null)
                {
                    Connection.POS_Serial_Port = new SerialPort(Connection.PC_PORT.PortName, Connection.PC_PORT.BaudRate, Connection.PC_PORT.Parity, Connection.PC_PORT.DataBits, Connection.PC_PORT.StopBits);
                }
                SerialPort POS_Serial_Port = Connection.POS_Serial_Port;

                POS_Serial_Port.Handshake = Handshake.None; //RequestToSend
                POS_Serial_Port.WriteTimeout = 15000;
                POS_Serial_Port.ReadTimeout = Connection.PC_PORT.ReadTimeout;

                try
                {
                    SerialPortClose(POS_Serial_Port);
                    POS_Serial_Port.Open();
                }
                catch (InvalidOperationException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // trying to open an already open port
                }
                catch (ArgumentOutOfRangeException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // the port name does not begin with "COM" or  the file type of the port is not supported
                }
                catch (ArgumentException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // Parameter is null or the string is empty or contains the intrinsic null character
                }
                catch (IOException)
                {
                    // The port is in an invalid state or an attempt to set the state of the underlying port failed. For example, 
                    // the parameters passed from this SerialPort object were invalid.
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_STATE;
                    return result;
                }
                catch (UnauthorizedAccessException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                    return result; // Access is denied to the port.
                }

                try
                {
                    POS_Serial_Port.Write(FullDataToSend, 0, FullDataToSend.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                    return result; // buffer passed is null
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // The specified port is not open. 
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // offset or count is less than 0 
                }
                catch (ArgumentException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // offset plus count is greater than the length of the input.Length
                }
                catch (TimeoutException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                    return result; // The operation did not complete before the time-out period ended. 
                }

                try
                {
                    int bytesRecAll = 0;
                    TimeSpan rtimeout = new TimeSpan(0, 0, 0, 0, POS_Serial_Port.ReadTimeout);
                    System.DateTime timeoutDateTime = System.DateTime.Now;

                    int TmpBytesToRead = 0;
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    while (sw.Elapsed.TotalSeconds < 30)
                    {
                        try
                        {
                            TmpBytesToRead = bytesRecAll;
                            Thread.Sleep(20);
                            bytesRecAll = POS_Serial_Port.BytesToRead;
                            if (bytesRecAll == TmpBytesToRead && bytesRecAll != 0)
                            {
                                break;
                            }
                        }
                        catch (IOException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                        catch (InvalidOperationException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                    }

                    if (bytesRecAll == 0)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;// Receive Timeout
                        return result;
                    }

                    // Read whatever is there
                    byte[] RData = new byte[bytesRecAll];
                    int RLen = 0;

                    try
                    {
                        RLen = POS_Serial_Port.Read(RData, 0, bytesRecAll);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                        return result; // buffer is null.
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        return result; //The specified port is not open.
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                        return result; // offset or count is less than 0.
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                        return result; // offset plus count is greater than the length of the input.Length
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC; // Receive Timeout
                        return result; // No bytes were available to read. 
                    }

                    SerialPortClose(POS_Serial_Port);
                    result = ExtractReceiveBytes(RData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    return result; // no information in received data
                }
            }
            return result;
        }


        /// <summary>
        /// Same as Veri_Rev_RunTransaction, except that AutoSettle is always "1" and the
        /// CheckTransInfo result is not checked. Over TCP it sends on the client already started.
        /// </summary>
        private Result Veri_Rev_Transaction(Connection connect, TransInfo trans)
        {

            ulong tempAmount = 0;
            string tempAccountId = "";
            string tempAccountAmount = "";
            string tempAccountPayerId = "";
            string multiPaydatafields = "";
            byte[] tempB = null;
            byte[] DataToSend = new byte[1024];
            byte[] FullDataToSend = null;
            byte[] tempT = null;
            byte[] tempH = null;

            int i, c;
            int temp_len = 0;
            int lenCRC = 0;
            string temp = "";

            // CheckTransInfo زير تابع تست اوليه اطلاعات
            Result result = CheckTransInfo(trans);

            string DataFarsiPercha = "";

            try
            {
                c = 0;
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllType);
                //Type
                DataToSend[c] = 0xa0;
                DataFarsiPercha += "A0";
                c++;
                DataToSend[c] = (byte)tempT.Length;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(Globals.dllVersion);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //Version
                DataToSend[c] = 0xa1;
                DataFarsiPercha += ", A1";
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.ProcessCode);
                tempH = null;
                tempH = ByteArray2BCD(tempT);
                //TransactionCode
                DataToSend[c] = 0xa2;
                DataFarsiPercha += ", A2";
                c++;
                DataToSend[c] = (byte)tempH.Length;
                c++;
                for (i = 0; i < tempH.Length; i++)
                {
                    DataToSend[c] = tempH[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                //PcID
                tempT = System.Text.Encoding.ASCII.GetBytes(trans.PcID);
                DataToSend[c] = 0xa4;
                DataFarsiPercha += ", A4";
                c++;
                UInt16 tempLen = (UInt16)tempT.Length;
                DataToSend[c] = (byte)tempLen;
                c++;
                for (i = 0; i < tempT.Length; i++)
                {
                    DataToSend[c] = tempT[i];
                    DataFarsiPercha += " " + DataToSend[c];
                    c++;
                }
                tempT = null;
                //RequestID
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") || (trans.ProcessCode == "02")
                    || (trans.ProcessCode == "05") || (trans.ProcessCode == "16") || (trans.ProcessCode == "04"))
                {
                    if (trans.RequestID.Length != 0)
                    {
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.RequestID);
                        DataToSend[c] = 0xba;
                        DataFarsiPercha += ", BA";
                        c++;
                        DataToSend[c] = (byte)tempT.Length;
                        c++;
                        for (i = 0; i < tempT.Length; i++)
                        {
                            DataToSend[c] = tempT[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }
                    //Amount
                    if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") || (trans.ProcessCode == "02")
                         || (trans.ProcessCode == "05") || (trans.ProcessCode == "04") || (trans.ProcessCode == "11")
                         || (trans.ProcessCode == "12") || (trans.ProcessCode == "13"))
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.Amount);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb0;
                        DataFarsiPercha += ", B0";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }
                    //PayerID
                    if ((trans.ProcessCode == "01") || (trans.ProcessCode == "18") ||
                        (trans.ProcessCode == "02") || (trans.ProcessCode == "12") || (trans.ProcessCode == "13"))
                    {
                        if (trans.PayerID.Length != 0)
                        {
                            tempT = null;
                            tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayerID);
                            tempH = null;
                            tempH = ByteArray2BCD(tempT);
                            DataToSend[c] = 0xb1;
                            DataFarsiPercha += ", B1";
                            c++;
                            DataToSend[c] = (byte)tempH.Length;
                            c++;
                            for (i = 0; i < tempH.Length; i++)
                            {
                                DataToSend[c] = tempH[i];
                                DataFarsiPercha += " " + DataToSend[c];
                                c++;
                            }
                            tempT = null;
                        }
                    }

                    //AccountID
                    if ((trans.ProcessCode == "02") || (trans.ProcessCode == "13"))
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.AccountID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb2;
                        DataFarsiPercha += ", B2";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }

                    //BillID , PayID
                    if (trans.ProcessCode == "05")
                    {
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.BillID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb3;
                        DataFarsiPercha += ", B3";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes(trans.PayID);
                        tempH = null;
                        tempH = ByteArray2BCD(tempT);
                        DataToSend[c] = 0xb4;
                        DataFarsiPercha += ", B4";
                        c++;
                        DataToSend[c] = (byte)tempH.Length;
                        c++;
                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        tempT = null;
                    }

                    //RequestMsg
                    if (trans.ProcessCode == "06")
                    {
                        byte[] tempM1 = null;
                        byte[] tempM2 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgFa);
                        tempM1 = new byte[tempM2.Length];
                        Array.Copy(tempM2, tempM1, tempM2.Length);
                        byte[] tempM3 = null;
                        byte[] tempM4 = System.Text.Encoding.UTF8.GetBytes(trans.RequestMsgEn);
                        tempM3 = new byte[tempM4.Length];
                        Array.Copy(tempM4, tempM3, tempM4.Length);
                        tempT = null;
                        tempT = System.Text.Encoding.ASCII.GetBytes("1");
                        DataToSend[c] = 0xe1;
                        c++;
                        DataToSend[c] = (byte)tempT.Length;
                        c++;
                        for (i = 0; i < tempT.Length; i++)
                        {
                            DataToSend[c] = tempT[i];
                            c++;
                        }
                        DataToSend[c] = 0xe2;
                        c++;
                        DataToSend[c] = (byte)tempM1.Length;
                        c++;
                        for (i = 0; i < tempM1.Length; i++)
                        {
                            DataToSend[c] = tempM1[i];
                            c++;
                        }
                        DataToSend[c] = 0xe3;
                        c++;
                        DataToSend[c] = (byte)tempM3.Length;
                        c++;
                        for (i = 0; i < tempM3.Length; i++)
                        {
                            DataToSend[c] = tempM3[i];
                            c++;
                        }
                    }

                    //MultiPayment Data 
                    if (trans.ProcessCode == "04")
                    {
                        if ((trans.RequestList.Length == 0) || trans.RequestList.Length > 10)
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                            return result;
                        }

                        for (i = 0; i < trans.RequestList.Length; i++)
                        {
                            if (trans.RequestList[i].AccountID == null)
                                break;

                            tempAccountId = trans.RequestList[i].AccountID;
                            if (!multiPayment_AccountIDValidity(tempAccountId))
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;
                                return result;
                            }

                            tempAccountAmount = trans.RequestList[i].Amount;
                            if (!multiPayment_AmountValidity(tempAccountAmount))
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_AMOUNT;
                                return result;
                            }

                            tempAmount += Convert.ToUInt64(tempAccountAmount);

                            tempAccountPayerId = trans.RequestList[i].PayerID;
                            if (!PayerIDValidity(tempAccountPayerId))
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_PAYERID;
                                return result;
                            }

                            multiPaydatafields = multiPaydatafields + trans.RequestList[i].AccountID + "," + trans.RequestList[i].Amount
                            + "," + trans.RequestList[i].PayerID + ";";
                        }
                        if (tempAmount != Convert.ToUInt64(trans.Amount))
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;
                            return result;
                        }
                        if (multiPaydatafields.Length <= 0 || multiPaydatafields.Length > 400)
                        {
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
                            return result;
                        }

                        tempH = null;
                        tempH = System.Text.Encoding.ASCII.GetBytes(multiPaydatafields);
                        DataToSend[c] = 0xb7;
                        DataFarsiPercha += ", B7";
                        c++;
                        ushort tempLth = (ushort)tempH.Length;
                        if (tempLth < 255)
                        {
                            DataToSend[c] = (byte)tempLth;
                            c++;
                        }
                        else
                        {
                            DataToSend[c] = (byte)0xff;
                            c++;
                            byte[] Buffer = new byte[2];
                            Buffer = BitConverter.GetBytes(tempLth);
                            for (i = 0; i < Buffer.Length; i++)
                            {
                                DataToSend[c] = Buffer[i];
                                c++;
                            }
                        }

                        for (i = 0; i < tempH.Length; i++)
                        {
                            DataToSend[c] = tempH[i];
                            DataFarsiPercha += " " + DataToSend[c];
                            c++;
                        }
                        //printDetail
                        DataToSend[c] = 0xb8;
                        DataFarsiPercha += ", B8";
                        c++;
                        DataToSend[c] = 0x01;
                        c++;
                        DataToSend[c] = trans.PrintDetail;
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }

                    //MerchMsg
                    if (trans.MerchantMsg.Length != 0)
                    {
                        string TempMessage = ConvertUniToIransystem(trans.MerchantMsg);
                        byte[] TempMr = null;
                        string TempMessage2 = TempMessage.ToUpper();
                        string TempMessage3 = TempMessage2.Replace(":", "");
                        string TempMessage4 = TempMessage3.Replace("0x", "");
                        string TempMessage5 = TempMessage4.Replace("\\x", "");
                        string TempMessage6 = TempMessage5.Replace("\\X", "");
                        if (TempMessage6.Length % 2 == 0)
                        {
                            int l = TempMessage6.Length;
                            TempMr = new byte[l / 2];
                            for (i = 0; i < l; i += 2) TempMr[i / 2] = Convert.ToByte(TempMessage6.Substring(i, 2), 16);
                            if (TempMr.Length > 160)
                            {
                                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                                return result;
                            }
                        }
                        else { result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE; return result; }
                        DataToSend[c] = 0xb6;
                        DataFarsiPercha += ", B6";
                        c++;
                        DataToSend[c] = (byte)TempMr.Length;
                        c++;
                        for (i = 0; i < TempMr.Length; i++)
                        {
                            DataToSend[c] = TempMr[i];
                            c++;
                        }
                    }
                }

                //MerchAdditionalData
                if (trans.MerchantadditionalData.Length != 0)
                {
                    DataToSend[c] = 0xb9;
                    DataFarsiPercha += ", B9";
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes(trans.MerchantadditionalData);
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        c++;
                    }
                }
                //AutoSettle
                if ((trans.ProcessCode == "01") || (trans.ProcessCode == "02") || (trans.ProcessCode == "04"))
                {
                    DataToSend[c] = 0xbb;
                    DataFarsiPercha += ", BB";
                    c++;
                    tempB = System.Text.Encoding.UTF8.GetBytes("1");
                    DataToSend[c] = (byte)tempB.Length;
                    c++;
                    for (i = 0; i < tempB.Length; i++)
                    {
                        DataToSend[c] = tempB[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                }
                //ReferenceID
                if (trans.ProcessCode == "22" || trans.ProcessCode == "23")
                {
                    tempT = null;
                    tempT = System.Text.Encoding.ASCII.GetBytes(trans.ReferenceID);
                    tempH = null;
                    tempH = ByteArray2BCD(tempT);
                    DataToSend[c] = 0xb5;
                    DataFarsiPercha += ", B5";
                    c++;
                    DataToSend[c] = (byte)tempH.Length;
                    c++;
                    for (i = 0; i < tempH.Length; i++)
                    {
                        DataToSend[c] = tempH[i];
                        DataFarsiPercha += " " + DataToSend[c];
                        c++;
                    }
                    tempT = null;
                }
                //CRC
                try
                {
                    CRCTool crcTool = new CRCTool();
                    byte[] tempData = new byte[c];
                    for (i = 0; i < c; i++)
                    {
                        tempData[i] = DataToSend[i];
                    }
                    crcTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 CRC_Val = (UInt16)crcTool.crctablefast(tempData);
                    byte[] data = new byte[2];
                    data = BitConverter.GetBytes(CRC_Val);
                    for (i = 0; i < data.Length; i++)
                    {
                        DataToSend[c] = data[i];
                        c++;
                    }
                }
                catch (Exception)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    return result;
                }
                //..
                temp_len = c;
                lenCRC = temp_len + 4;
                FullDataToSend = new byte[lenCRC];
                temp = "";
                temp = lenCRC.ToString().PadLeft(4, '0');
                tempT = null;
                tempT = System.Text.Encoding.ASCII.GetBytes(temp);
                for (c = 0; c < tempT.Length; c++)
                {
                    FullDataToSend[c] = tempT[c];
                }
                int j = 0;
                for (i = c; i < lenCRC; i++)
                {
                    FullDataToSend[i] = DataToSend[j];
                    j++;
                }
            }
            catch (Exception)
            {
                result.ReturnCode = (int)Result.return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;//خطا در ساختن درخواست
                return result;
            }

            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {

                try
                {
                    try
                    {
                        synchronousClient.SendClient(FullDataToSend);
                    }
                    catch (Exception ex)
                    {
                        string err = ex.Message.ToString();
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED; // Error Send Data
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    string error = "";
                    error = ex.Message.ToString();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_FAILED;// Error Start Connect
                    return result;
                }

                try
                {
                    byte[] RData = new byte[1024];
                    int RLen = 0;
                    RLen = synchronousClient.GetClient(RData);
                    if (RLen == 0)
                    {
                        synchronousClient.ShutDown();
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                        return result;
                    }
                    byte[] ReciveData = new byte[RLen];
                    for (i = 0; i < RLen; i++)
                    {
                        ReciveData[i] = RData[i];
                    }
                    // The TCP reply is parsed with the two-argument overload. That overload does
                    // not read tags 0xC9, 0xD0 or 0xD1.
                    result = ExtractReceiveBytes(ReciveData, trans.ProcessCode);
                }
                catch (Exception)
                {
                    synchronousClient.ShutDown();
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED; // TimeOut
                    return result;
                }
            }//END TCPIP
            else
            { // SerialPort
                if (Connection.POS_Serial_Port == null)
                {
                    Connection.POS_Serial_Port = new SerialPort(Connection.PC_PORT.PortName, Connection.PC_PORT.BaudRate, Connection.PC_PORT.Parity, Connection.PC_PORT.DataBits, Connection.PC_PORT.StopBits);
                }
                SerialPort POS_Serial_Port = Connection.POS_Serial_Port;

                POS_Serial_Port.Handshake = Handshake.None; //RequestToSend
                POS_Serial_Port.WriteTimeout = 15000;
                POS_Serial_Port.ReadTimeout = Connection.PC_PORT.ReadTimeout;

                try
                {
                    SerialPortClose(POS_Serial_Port);
                    POS_Serial_Port.Open();
                }
                catch (InvalidOperationException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // trying to open an already open port
                }
                catch (ArgumentOutOfRangeException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // the port name does not begin with "COM" or  the file type of the port is not supported
                }
                catch (ArgumentException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // Parameter is null or the string is empty or contains the intrinsic null character
                }
                catch (IOException)
                {
                    // The port is in an invalid state or an attempt to set the state of the underlying port failed.
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_STATE;
                    return result;
                }
                catch (UnauthorizedAccessException)
                {
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                    return result; // Access is denied to the port.
                }

                try
                {
                    POS_Serial_Port.Write(FullDataToSend, 0, FullDataToSend.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                    return result; // buffer passed is null
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_OPEN_FAILED;
                    return result; // The specified port is not open. 
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    return result; // offset or count is less than 0 
                }
                catch (ArgumentException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                    return result; // offset plus count is greater than the length of the input.Length
                }
                catch (TimeoutException)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                    return result; // The operation did not complete before the time-out period ended. 
                }

                try
                {
                    int bytesRecAll = 0;
                    TimeSpan rtimeout = new TimeSpan(0, 0, 0, 0, POS_Serial_Port.ReadTimeout);
                    System.DateTime timeoutDateTime = System.DateTime.Now;

                    int TmpBytesToRead = 0;
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    while (sw.Elapsed.TotalSeconds < 30)
                    {
                        try
                        {
                            TmpBytesToRead = bytesRecAll;
                            Thread.Sleep(20);
                            bytesRecAll = POS_Serial_Port.BytesToRead;
                            if (bytesRecAll == TmpBytesToRead && bytesRecAll != 0)
                            {
                                break;
                            }
                        }
                        catch (IOException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                        catch (InvalidOperationException)
                        {
                            SerialPortClose(POS_Serial_Port);
                            result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                            return result;
                        }
                    }

                    if (bytesRecAll == 0)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;// Receive Timeout
                        return result;
                    }

                    // Read whatever is there
                    byte[] RData = new byte[bytesRecAll];
                    int RLen = 0;

                    try
                    {
                        RLen = POS_Serial_Port.Read(RData, 0, bytesRecAll);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                        return result; // buffer is null.
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        return result; //The specified port is not open.
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                        return result; // offset or count is less than 0.
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_PORT_NAME;
                        return result; // offset plus count is greater than the length of the input.Length
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(POS_Serial_Port);
                        result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC; // Receive Timeout
                        return result; // No bytes were available to read. 
                    }

                    SerialPortClose(POS_Serial_Port);
                    result = ExtractReceiveBytes(RData, trans.ProcessCode, trans.Amount);
                }
                catch (Exception)
                {
                    SerialPortClose(POS_Serial_Port);
                    result.ReturnCode = (int)Result.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    return result; // no information in received data
                }
            }
            if (Connection.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR((Result.return_codes)result.ReturnCode))
                {
                    synchronousClient.ShutDown();
                }
            }
            return result;
        }


        #region public functions
        public Result ID_Request(string PcID, string RequestMsgFa, string RequestMsgEn)
        {
            // An empty PcID is sent as "1".
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            transInfo.RequestMsgFa = RequestMsgFa;
            transInfo.RequestMsgEn = RequestMsgEn;
            transInfo.ProcessCode = "06";
            transInfo.MerchantMsg = "";
            transInfo.MerchantadditionalData = "";
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Inquery_Service(string RequestID, string PcID, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.ProcessCode = "16";
            transInfo.MerchantMsg = "";
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);

            return result;
        }

        public Result Last_Inquery_Service(string PcID, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            transInfo.ProcessCode = "17";
            transInfo.MerchantMsg = "";
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Get_Card_Service(string ProcessCode, string PcID, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            // The process code is always "20", whatever ProcessCode argument is passed.
            transInfo.ProcessCode = "20";
            transInfo.MerchantMsg = "";
            transInfo.MerchantadditionalData = MerchantadditionalData;

            result = RunGetCardTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Get_Card_Debits_Goods_And_Service(string RequestID, string PcID, string Amount, string PayerID, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.PayerID = PayerID;
            transInfo.ProcessCode = "01";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;

            result = RunDebitTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Debits_Goods_And_Service(string RequestID, string PcID, string Amount, string PayerID, string MerchantMsg, string MerchantadditionalData, bool Settle = true)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.PayerID = PayerID;
            transInfo.ProcessCode = "01";
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;
            // With Settle true the request goes out without an AutoSettle tag. With Settle false
            // it goes through Veri_Rev_RunTransaction, which adds AutoSettle "1".
            if (Settle)
            {
                return RunTransaction(connectInfo, transInfo);
            }
            else
            {
                transInfo.AutoSettle = "1";
                return Veri_Rev_RunTransaction(connectInfo, transInfo);
            }
        }

        public Result Debits_Goods_And_Service(string RequestID, string PcID, string Amount, string PayerID, string MerchantMsg,
                                               string MerchantadditionalData, string BarcodeNum, string BarcodeType)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.PayerID = PayerID;
            transInfo.ProcessCode = "01";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.BarcodeNum = BarcodeNum;
            transInfo.BarcodeType = BarcodeType;
            transInfo.MerchantadditionalData = MerchantadditionalData;

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Etebary_Debits_Goods_And_Service(string RequestID, string PcID, string Amount, string PayerID, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.PayerID = PayerID;
            transInfo.ProcessCode = "18";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;


        }

        public Result AppSekeh_Debits_Goods_And_Service(string PcID, string Amount, string RequestID, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.ProcessCode = "21";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = Veri_Rev_RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Verify_Service(string PcID, string ReferenceID)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            transInfo.ProcessCode = "22";
            transInfo.ReferenceID = ReferenceID;
            transInfo.MerchantadditionalData = "";

            result = Veri_Rev_Transaction(connectInfo, transInfo);
            return result;
        }

        public Result Reverse_Service(string PcID, string ReferenceID)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            transInfo.ProcessCode = "23";
            transInfo.ReferenceID = ReferenceID;
            transInfo.MerchantadditionalData = "";

            result = Veri_Rev_Transaction(connectInfo, transInfo);
            return result;
        }

        public Result EsfahanCitizenCharge(string PcID, string Amount, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.ProcessCode = "11";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result EsfahanResellerCharge(string PcID, string CardType, string Amount, string PayerID, string AccountID, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.PayerID = PayerID;
            transInfo.AccountID = AccountID;
            // CardType "0" selects code 12. Any other value selects 13, which also sends
            // AccountID.
            if (CardType == "0")
                transInfo.ProcessCode = "12";
            else
                transInfo.ProcessCode = "13";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Bill_Payment_Service(string RequestID, string PcID, string BillID, string PayID, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.BillID = BillID;
            transInfo.PayID = PayID;
            transInfo.ProcessCode = "05";

            // Builds the amount from PayID by the same rule as CheckTransInfo. This copy is the
            // one that reaches the frame. A PayID shorter than the digits removed is a bad pay id.
            if (transInfo.PayID.Length < (transInfo.BillID.Length == 18 ? 8 : 5))
            {
                result.ReturnCode = (int)Result.return_codes.ERR_PC_INVALID_INPUT_PAYID;
                return result;
            }
            if (transInfo.BillID.Length == 18)
                transInfo.Amount = transInfo.PayID.Substring(0, transInfo.PayID.Length - 8);
            else
                transInfo.Amount = transInfo.PayID.Substring(0, transInfo.PayID.Length - 5);

            if (transInfo.BillID.Length <= 13)
                transInfo.Amount = transInfo.Amount + "000";


            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        //Settle true => Settelment kon
        public Result Payment(string RequestID, string PcID, string Amount, string PayerID, string AccountID, string MerchantadditionalData, bool Settle = true)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.PayerID = PayerID;
            transInfo.AccountID = AccountID;
            transInfo.MerchantMsg = "";
            transInfo.ProcessCode = "02";
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            if (Settle)
            {
                result = RunTransaction(connectInfo, transInfo);
                return result;
            }
            else
            {
                transInfo.AutoSettle = "1";
                return Veri_Rev_RunTransaction(connectInfo, transInfo);
            }
        }

        public Result Payment(string RequestID, string PcID, string Amount, string PayerID, string AccountID, string MerchantadditionalData, string MerchantMsg, bool Settle = true)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.PayerID = PayerID;
            transInfo.AccountID = AccountID;
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.ProcessCode = "02";
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            if (Settle)
            {
                result = RunTransaction(connectInfo, transInfo);
                return result;
            }
            else
            {
                transInfo.AutoSettle = "1";
                return Veri_Rev_RunTransaction(connectInfo, transInfo);
            }
        }

        public Result MultiPayment(string RequestID, string PcID, string TotalAmount, MultiPaymentReqDataSet[] RequestList, byte PrintDetail, string MerchantadditionalData, bool Settle = true)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = TotalAmount;
            transInfo.PrintDetail = PrintDetail;
            transInfo.RequestList = RequestList;
            transInfo.MerchantMsg = "";
            transInfo.ProcessCode = "04";
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            if (Settle)
            {
                result = RunTransaction(connectInfo, transInfo);
                return result;
            }
            else
            {
                transInfo.AutoSettle = "1";
                return Veri_Rev_RunTransaction(connectInfo, transInfo);
            }
        }
        public Result MultiPayment(string RequestID, string PcID, string TotalAmount, MultiPaymentReqDataSet[] RequestList,
                                   byte PrintDetail, string MerchantadditionalData, string MerchantMsg)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = TotalAmount;
            transInfo.PrintDetail = PrintDetail;
            transInfo.RequestList = RequestList;
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.ProcessCode = "04";
            transInfo.MerchantadditionalData = MerchantadditionalData;
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            return RunTransaction(connectInfo, transInfo);
        }
        /// <summary>
        /// Ready_Cancel and Sekeh both send the string unframed through Ready_cancel.
        /// </summary>
        public Result Ready_Cancel(string Red)
        {
            Result result = new Result();
            result = Ready_cancel(connectInfo, Red);
            return result;
        }
        public Result Sekeh(string Red)
        {
            Result result = new Result();
            result = Ready_cancel(connectInfo, Red);
            return result;
        }

        public Result EsfahanQR(string PcID, string EsfahanQR, string MerchantMsg)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();

            transInfo.PcID = PcID;
            transInfo.BarcodeNum = EsfahanQR;
            transInfo.ProcessCode = "14";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Navosh_Charge_Service(string RequestID, string PcID, string Amount, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();

            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.Amount = Amount;
            transInfo.ProcessCode = "24";
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }


        public Result Navosh_Inventory_Service(string RequestID, string PcID, string MerchantMsg, string MerchantadditionalData)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();

            transInfo.RequestID = RequestID;
            transInfo.PcID = PcID;
            transInfo.ProcessCode = "25";
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";
            transInfo.MerchantMsg = MerchantMsg;
            transInfo.MerchantadditionalData = MerchantadditionalData;

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        public Result Ghoveh_Ghazai(string PcID, string InqueryCode)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();

            transInfo.PcID = PcID;
            transInfo.PayerID = InqueryCode;
            transInfo.ProcessCode = "26";
            transInfo.MerchantMsg = "";
            transInfo.MerchantadditionalData = "";
            transInfo.BarcodeNum = "";
            transInfo.BarcodeType = "";

            result = RunTransaction(connectInfo, transInfo);
            return result;
        }

        /// <summary>
        /// The caller chooses the process code, and only the basic fields are sent.
        /// </summary>
        public Result Mana(string ProcessCode, string PcID)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            transInfo.ProcessCode = ProcessCode;
            transInfo.MerchantMsg = "";
            transInfo.MerchantadditionalData = "";

            result = RunGetCardTransaction(connectInfo, transInfo);
            return result;
        }

        public Result HashCard(string PcID, string WaitTime, string StepTR)
        {
            if (string.IsNullOrEmpty(PcID) || PcID.Length == 0) PcID = "1";

            Result result = new Result();
            TransInfo transInfo = new TransInfo();
            transInfo.PcID = PcID;
            // Code "35" makes RunGetCardTransaction add the wait time (tag 0xAA) and step (tag
            // 0xAB) as packed BCD. Both must be digit strings.
            transInfo.ProcessCode = "35";
            transInfo.WaitTime = WaitTime;
            transInfo.StepTrans = StepTR;
            transInfo.MerchantMsg = "";
            transInfo.MerchantadditionalData = "";

            result = RunGetCardTransaction(connectInfo, transInfo);
            return result;
        }

        #endregion

        #region Inner Classes
        /// <summary>
        /// Every field is static, so all instances share one configuration and one serial port.
        /// Setting a property on any instance changes it for the others.
        /// </summary>
        public class Connection
        {
            public static SerialPort POS_Serial_Port = null;
            public static string POSPC_CommunicationType = "SERIAL";
            public static SerialInfo PC_PORT = new SerialInfo();
            public static TcpIpInfo POS_IpPort = new TcpIpInfo();

            public class SerialInfo
            {
                public int ReadTimeout = 180000;
                public String PortName = "COM1";
                public int BaudRate = 9600;
                public System.IO.Ports.Parity Parity = System.IO.Ports.Parity.None;
                public int DataBits = 8;
                public System.IO.Ports.StopBits StopBits = System.IO.Ports.StopBits.One;
            }
            public class TcpIpInfo
            {
                public string IP = "127.0.0.1";
                /// <summary>
                /// The TCP port must be 1024 or higher and 4 or 5 digits long to pass
                /// CheckCommuType, so the default 1024 is the lowest value accepted.
                /// </summary>
                public int PORT = 1024;
                public int ReadTimeout = 180000;
            }

            public string CommunicationType { get { return POSPC_CommunicationType; } set { POSPC_CommunicationType = value; } }

            public string PC_PORT_Name { get { return PC_PORT.PortName; } set { PC_PORT.PortName = value; } }
            public int PC_PORT_BaudRate { get { return PC_PORT.BaudRate; } set { PC_PORT.BaudRate = value; } }
            public System.IO.Ports.Parity PC_PORT_Parity { get { return PC_PORT.Parity; } set { PC_PORT.Parity = value; } }
            public int PC_PORT_DataBits { get { return PC_PORT.DataBits; } set { PC_PORT.DataBits = value; } }
            public System.IO.Ports.StopBits PC_PORT_StopBits { get { return PC_PORT.StopBits; } set { PC_PORT.StopBits = value; } }
            public int PC_PORT_ReadTimeout { get { return PC_PORT.ReadTimeout; } set { PC_PORT.ReadTimeout = value; } }

            public string POS_IP { get { return POS_IpPort.IP; } set { POS_IpPort.IP = value; } }
            public int POS_PORTtcp { get { return POS_IpPort.PORT; } set { POS_IpPort.PORT = value; } }
            public int POSPC_TCPCOMMU_SocketRecTimeout { get { return POS_IpPort.ReadTimeout; } set { POS_IpPort.ReadTimeout = value; } }
        }

        /// <summary>
        /// A struct, so each method that receives it gets a copy, and changes made by a callee do
        /// not flow back.
        /// </summary>
        private struct TransInfo
        {
            public string ProcessCode;
            public string Amount;
            public string PayerID;
            public string AccountID;
            public string BillID;
            public string PayID;
            public string MerchantMsg;
            public string MerchantadditionalData;
            public string RequestMsgFa;
            public string RequestMsgEn;
            //for multi payment
            public string PcID;
            public MultiPaymentReqDataSet[] RequestList;
            public byte PrintDetail;
            //-------
            public string RequestID;
            public string ReferenceID;
            public string AutoSettle;
            public string BarcodeNum;
            public string BarcodeType;
            //HashCard
            public string WaitTime;
            public string StepTrans;

        }

        /// <summary>
        /// Each entry becomes one "account,amount,payer;" group. The account may have at most 10
        /// digits, the amount 1 to 10 digits, and the payer id 0 or 3 to 31 digits.
        /// </summary>
        public struct MultiPaymentReqDataSet
        {
            public string AccountID;
            public string Amount;
            public string PayerID;
        }
        #endregion

        #region CRCTool
        /// <summary>
        /// Table-driven CRC with configurable width, polynomial, initial value, reflection and
        /// final XOR. Init must run before any calculation, because it builds the table and the
        /// initial values.
        /// </summary>
        private class CRCTool
        {
            public enum CRCCode
            {
                CRC_CCITT,
                CRC16,
                CRC32
            }


            ulong crcmask;
            ulong crchighbit;
            ulong crcinit_direct;
            ulong crcinit_nondirect;

            int order = 16;
            ulong polynom = 0x1021;
            int direct = 1;
            ulong crcinit = 0xFFFF;
            ulong crcxor = 0;
            int refin = 0;
            int refout = 0;
            ulong[] crctab = new ulong[256];
            //---------------------------
            public void Init(CRCCode CodingType)
            {
                switch (CodingType)
                {
                    case CRCCode.CRC_CCITT:
                        order = 16;
                        direct = 1;
                        polynom = 0x1021;
                        crcinit = 0xFFFF;
                        crcxor = 0x0000;
                        refin = 0;
                        refout = 0;
                        break;
                    // The frames use this setting: 16 bits, polynomial 0x8005, initial value 0,
                    // input and output reflected, no final XOR.
                    case CRCCode.CRC16:
                        order = 16;
                        direct = 1;
                        polynom = 0x8005;
                        crcinit = 0x0000;
                        crcxor = 0x0000;
                        refin = 1;
                        refout = 1;
                        break;
                    case CRCCode.CRC32:
                        order = 32;
                        direct = 1;
                        polynom = 0x04C11DB7;
                        crcinit = 0xFFFFFFFF;
                        crcxor = 0xFFFFFFFF;
                        refin = 1;
                        refout = 1;
                        break;
                }
                // Builds a mask of order one-bits without shifting by the full width. For example,
                // order 16 gives 0xFFFF, and order 32 gives 0xFFFFFFFF.
                crcmask = ((((ulong)1 << (order - 1)) - 1) << 1) | 1;
                crchighbit = ((ulong)1 << (order - 1));
                generate_crc_table();
                // direct is 1 in every case above, so crcinit_direct is always crcinit, and
                // crcinit_nondirect is derived by running the register backwards.
                if (direct == 0)
                {

                    crcinit_nondirect = crcinit;
                    ulong crc = crcinit;
                    for (int i = 0; i < order; i++)
                    {

                        ulong bit = (crc & crchighbit);
                        crc <<= 1;
                        if (bit != 0)
                        {
                            crc ^= polynom;
                        }

                    }
                    crc &= crcmask;
                    crcinit_direct = crc;

                }
                else
                {
                    crcinit_direct = crcinit;
                    ulong crc = crcinit;
                    for (int i = 0; i < order; i++)
                    {
                        ulong bit = crc & 1;
                        if (bit != 0)
                        {
                            crc ^= polynom;
                        }
                        crc >>= 1;
                        if (bit != 0)
                        {
                            crc |= crchighbit;
                        }
                    }
                    crcinit_nondirect = crc;
                }
            }
            /// <summary>
            /// Processes one byte per table lookup, starting from crcinit_direct. With reflected
            /// input the register shifts right, and the low byte is combined with each data byte.
            /// </summary>
            public ulong crctablefast(byte[] p)
            {
                ulong crc = crcinit_direct;
                if (refin != 0)
                {
                    crc = reflect(crc, order);
                }

                if (refin == 0)
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        // Non-reflected form: the top byte of the register is combined with the
                        // data byte to index the table.
                        crc = (crc << 8) ^ crctab[(crc >> (order - 8)) & 0xffUL ^ p[i]];
                    }
                }
                else
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        crc = (crc >> 8) ^ crctab[(crc & 0xff) ^ p[i]];
                    }
                }

                if ((refout ^ refin) != 0)
                {
                    crc = reflect(crc, order);
                }
                crc ^= crcxor;
                // Masking keeps only order bits, since the ulong register carries bits shifted
                // above the width.
                crc &= crcmask;

                return crc;
            }
            /// <summary>
            /// Table variant that starts from crcinit_nondirect and then feeds order/8 zero bytes
            /// to flush the register.
            /// </summary>
            public ulong crctable(byte[] p)
            {
                ulong crc = crcinit_nondirect;
                if (refin != 0)
                {
                    crc = reflect(crc, order);
                }
                if (refin == 0)
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        crc = ((crc << 8) | p[i]) ^ crctab[(crc >> (order - 8)) & 0xff];
                    }
                }
                else
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        crc = (ulong)(((int)(crc >> 8) | p[i] << (order - 8)) ^ (int)crctab[crc & 0xff]);
                    }
                }
                if (refin == 0)
                {
                    for (int i = 0; i < (order / 8); i++)
                    {
                        crc = (crc << 8) ^ crctab[(crc >> (order - 8)) & 0xffUL];
                    }
                }
                else
                {
                    for (int i = 0; i < (order / 8); i++)
                    {
                        crc = (crc >> 8) ^ crctab[crc & 0xff];
                    }
                }
                if ((refout ^ refin) != 0)
                {
                    crc = reflect(crc, order);
                }
                crc ^= crcxor;
                crc &= crcmask;
                return crc;
            }
            /// <summary>
            /// Bit-at-a-time reference form that starts from crcinit_nondirect. It needs order
            /// extra shifts at the end to flush the register.
            /// </summary>
            public ulong crcbitbybit(byte[] p)
            {
                int i;
                ulong j, c, bit;
                ulong crc = crcinit_nondirect;

                for (i = 0; i < p.Length; i++)
                {
                    c = (ulong)p[i];
                    if (refin != 0)
                    {
                        c = reflect(c, 8);
                    }

                    for (j = 0x80; j != 0; j >>= 1)
                    {
                        bit = crc & crchighbit;
                        crc <<= 1;
                        if ((c & j) != 0)
                        {
                            crc |= 1;
                        }
                        if (bit != 0)
                        {
                            crc ^= polynom;
                        }

                    }
                }
                for (i = 0; i < order; i++)
                {
                    bit = crc & crchighbit;
                    crc <<= 1;
                    if (bit != 0) crc ^= polynom;

                }

                if (refout != 0)
                {
                    crc = reflect(crc, order);
                }
                crc ^= crcxor;
                crc &= crcmask;


                return crc;
            }
            /// <summary>
            /// Bit-at-a-time form that starts from crcinit_direct and needs no flushing. It should
            /// agree with crctablefast for the same settings.
            /// </summary>
            public ulong crcbitbybitfast(byte[] p)
            {
                int i;
                ulong j, c, bit;
                ulong crc = crcinit_direct;

                for (i = 0; i < p.Length; i++)
                {
                    c = p[i];
                    if (refin != 0)
                    {
                        c = reflect(c, 8);
                    }

                    for (j = 0x80; j != 0; j >>= 1)
                    {
                        bit = crc & crchighbit;
                        crc <<= 1;
                        if ((c & j) != 0) bit ^= crchighbit;
                        if (bit != 0) crc ^= polynom;
                    }
                }

                if (refout > 0)
                {
                    crc = reflect(crc, order);

                }
                crc ^= crcxor;
                crc &= crcmask;

                return crc;
            }
            /// <summary>
            /// Stand-alone CRC-CCITT with initial value 0xFFFF and polynomial 0x1021, unreflected.
            /// It does not depend on Init.
            /// </summary>
            public UInt16 CalcCRCITT(byte[] p)
            {
                UInt32 crc = 0xFFFF;
                UInt32 B;
                for (int j = 0; j < p.Length; j++)
                {
                    B = (UInt32)(p[j] << 8);
                    for (int i = 0; i < 8; i++)
                    {
                        if (((crc ^ B) & 0x8000) != 0)
                            crc = ((crc << 1) ^ 0x1021);
                        else
                            crc = crc << 1;
                        B = B << 1;
                    }
                }

                return (UInt16)crc;
            }

            /// <summary>
            /// Reverses the lowest bitnum bits, and bits above bitnum are dropped. For example,
            /// reflect(0x01, 8) gives 0x80, and reflect(0x0003, 16) gives 0xC000.
            /// </summary>
            ulong reflect(ulong crc, int bitnum)
            {
                ulong i, j = 1, crcout = 0;
                i = (ulong)1 << (bitnum - 1);
                for (; i != 0; i >>= 1)
                {
                    if ((crc & i) != 0)
                    {
                        crcout |= j;
                    }
                    j <<= 1;
                }

                return (crcout);
            }

            /// <summary>
            /// One entry per byte value: that byte pushed through eight shift-and-XOR steps,
            /// reflected in and out when refin is set.
            /// </summary>
            void generate_crc_table()
            {
                for (int i = 0; i < 256; i++)
                {
                    ulong r = (ulong)i;
                    if (refin != 0)
                    {
                        r = reflect(r, 8);
                    }
                    r <<= order - 8;
                    for (int j = 0; j < 8; j++)
                    {
                        ulong bit = r & crchighbit;
                        r <<= 1;
                        if (bit != 0) r ^= polynom;
                    }
                    if (refin != 0)
                    {
                        r = reflect(r, order);
                    }
                    r &= crcmask;
                    crctab[i] = r;
                }
            }


        }
        #endregion
    }
}
