/*
 * Defines a plain data holder for the outcome of a request, plus the numeric status codes that
 * outcome can carry. Every value is a string except the status, which is stored as an int, and all
 * strings start empty rather than null. Properties read and write their backing fields directly,
 * with no validation, parsing or cross-field checks. Whatever code fills a Result is therefore
 * responsible for keeping its fields consistent before callers read them back.
 */
using System;

namespace POS_PC_v3
{
    public class Result
    {

        /// <summary>
        /// The values fall in three separate blocks, 100 to 134, 161 to 179, and 200. Code that
        /// treats the range as continuous, or tests for success by a single value, must allow for
        /// the gaps. RET_OK is 100, but RET_OK_RequestID and RET_POS_Busy sit at 177 and 178.
        /// </summary>
        public enum return_codes
        {
            RET_OK = 100,
            ERR_PC_INVALID_REC_SIZE = 101,
            ERR_POS_INVALID_DATA = 102,
            ERR_PC_INVALID_REC_PROCESS_CODE = 103,
            ERR_PC_INVALID_AMOUNT = 104,
            ERR_PC_INVALID_INPUT_PAYERID = 105,
            ERR_PC_INVALID_INPUT_TIMEOUT = 106,
            ERR_PC_PORT_TIMEOUT_FOR_REC = 107,
            ERR_POS_RESPONSE_RECEIVED_TOO_LATE = 108,
            ERR_POS_FAILED_TRANSACTION = 109,
            ERR_POS_PRINTER = 110,
            ERR_POS_COMMUNICATION = 111,
            ERR_POS_TO_SEND_TRANSACTION = 112,
            ERR_PC_INVALID_INPUT_PORTNAME = 113,
            ERR_POS_USER_ABORT = 114,
            ERR_PC_INVALID_INPUT_BILLID = 115,
            ERR_PC_INVALID_INPUT_PAYID = 116,
            ERR_PC_PORT_OPEN_FAILED = 117,
            ERR_PC_PORT_ACCESS_FAILED = 118,
            ERR_PC_INVALID_PORT_STATE = 119,
            ERR_PC_INVALID_PORT_PARAMETERS = 120,
            ERR_PC_INVALID_PORT_NAME = 121,
            ERR_PC_NULL_STR_TO_WRITE_IN_PORT = 122,
            ERR_PC_PORT_TIMEOUT_FOR_SEND = 123,
            ERR_POS_CARD_SWIPE_FAILED = 124,
            ERR_PC_INVALID_INPUT_ACCOUNTID = 125,
            ERR_POS_INVALID_INPUT_ACCOUNTID = 126,
            ERR_POS_INVALID_INPUT_PAYERID = 127,
            ERR_POS_INVALID_INPUT_AMOUNT = 128,
            ERR_POS_INVALID_INPUT_REFRENCE_NUMBER = 129,
            ERR_POS_INVALID_INPUT_BILL_ID = 130,
            ERR_POS_INVALID_INPUT_PAYMENT_ID = 131,
            ERR_POS_INVALID_INPUT_ADDITIONALDATA = 132,
            ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT = 133,
            ERR_POS_UNCONFIRM_REC_DATA = 134,

            ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST = 161,
            ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT = 162,
            ERR_PC_INVALID_INPUT_REFERENCE_NUMBER = 163,
            ERR_POS_PC_CRCERROR_INVALID_DATA = 164,


            ERR_PC_INVALID_POSPC_COMMUNICATION_TYPE = 165,
            ERR_PC_INVALID_INPUT_TCP_SOCKET_PORT = 166,
            ERR_PC_INVALID_INPUT_TCP_SOCKET_RECEIVED_TIMEOUT = 167,
            ERR_PC_TCP_SOCKET_FAILED = 168,

            ERR_PC_TCP_SOCKET_SEND_MSG_FAILED = 169,
            ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED = 170,
            ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE = 171,
            ERR_PC_PREPARE_TLV_MSG_FAILED = 172,
            ERR_PC_PORT_EXCEPTION_FOR_REC = 173,
            ERR_PC_NULL_STR_IN_READ_PORT = 174,
            ERR_PC_CALCULATE_CRC_ERROR = 175,
            ERR_PC_INVALID_INPUT_MERCHANT_FIELD = 176,

            /// <summary>
            /// Although named like a success status, this member is 177, not 100, so a check such
            /// as ReturnCode == (int)return_codes.RET_OK returns false for it.
            /// </summary>
            RET_OK_RequestID = 177,
            RET_POS_Busy = 178,
            ERR_PC_INVALID_STR = 179,

            /// <summary>
            /// The highest defined value; no member lies between 179 and 200.
            /// </summary>
            ERR_POS_PC_OTHER = 200,

        };

        /// <summary>
        /// Every string field starts as the empty string, so a getter returns "" rather than null
        /// until something assigns it, and becomes null only if a caller sets null explicitly.
        /// </summary>
        private String m_ReqID = "";
        private String m_SerialTransaction = "";
        private String m_TraceNumber = "";
        private String m_TerminalNo = "";
        private String m_TransactionDate = "";
        private String m_TransactionTime = "";
        private String m_PAN = "";
        private String m_AccountNo = "";
        private String m_ReasonCode = "";
        /// <summary>
        /// Holds a return_codes value as a plain int. The default 0 matches no member, and any int
        /// can be stored, so casting back to return_codes may produce a value with no name.
        /// </summary>
        private int m_ReturnCode = 0;
        private String m_PcId = "";
        /// <summary>
        /// Separate from m_ReqID: the ReqID and RequestId properties each write their own field, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private String m_RequestId = "";
        /// <summary>
        /// Amounts are kept as text exactly as assigned; no parsing, formatting or numeric range
        /// check happens here.
        /// </summary>
        private String m_Amount = "";
        private String m_AccountSaleCredit = "";
        private String m_TotalAmount = "";
        private String m_DiscountAmount = "";
        private String m_EsfRecordCharge = "";
        private String m_SnapAmount = "";
        private String m_SnapLen = "";
        private String m_AdditionalData = "";
        private String m_HashCard = "";


        public String ReqID
        {
            get
            {
                return m_ReqID;
            }
            set
            {
                m_ReqID = value;
            }
        }

        public String SerialTransaction
        {
            get
            {
                return m_SerialTransaction;
            }
            set
            {
                m_SerialTransaction = value;
            }
        }
        public String TraceNumber
        {
            get
            {
                return m_TraceNumber;
            }
            set
            {
                m_TraceNumber = value;
            }
        }
        public String TerminalNo
        {
            get
            {
                return m_TerminalNo;
            }
            set
            {
                m_TerminalNo = value;
            }
        }
        public String TransactionDate
        {
            get
            {
                return m_TransactionDate;
            }
            set
            {
                m_TransactionDate = value;
            }
        }
        public String TransactionTime
        {
            get
            {
                return m_TransactionTime;
            }
            set
            {
                m_TransactionTime = value;
            }
        }
        public String PAN
        {
            get
            {
                return m_PAN;
            }
            set
            {
                m_PAN = value;
            }
        }
        public String AccountNo
        {
            get
            {
                return m_AccountNo;
            }
            set
            {
                m_AccountNo = value;
            }
        }
        public String ReasonCode
        {
            get
            {
                return m_ReasonCode;
            }
            set
            {
                m_ReasonCode = value;
            }
        }
        /// <summary>
        /// To compare with the enum, cast it: for example, ReturnCode == (int)return_codes.RET_OK
        /// is true only when the stored value is 100.
        /// </summary>
        public int ReturnCode
        {
            get
            {
                return m_ReturnCode;
            }
            set
            {
                m_ReturnCode = value;
            }
        }
        public String PcID
        {
            get
            {
                return m_PcId;
            }
            set
            {
                m_PcId = value;
            }
        }

        public String RequestId
        {
            get
            {
                return m_RequestId;
            }
            set
            {
                m_RequestId = value;
            }

        }
        public String Amount
        {
            get
            {
                return m_Amount;
            }
            set
            {
                m_Amount = value;
            }

        }

        /// <summary>
        /// Reads and writes m_AccountSaleCredit; the property is spelled AccountSaleCreadit, so
        /// callers must use that exact name.
        /// </summary>
        public String AccountSaleCreadit
        {
            get
            {
                return m_AccountSaleCredit;
            }
            set
            {
                m_AccountSaleCredit = value;
            }

        }

        /// <summary>
        /// TotalAmount and DiscountAmount are independent strings; nothing here derives either one
        /// from Amount or checks that they agree.
        /// </summary>
        public String TotalAmount
        {
            get
            {
                return m_TotalAmount;
            }
            set
            {
                m_TotalAmount = value;
            }

        }


        public String DiscountAmount
        {
            get
            {
                return m_DiscountAmount;
            }
            set
            {
                m_DiscountAmount = value;
            }

        }

        public String EsfRecordCharge
        {
            get
            {
                return m_EsfRecordCharge;
            }
            set
            {
                m_EsfRecordCharge = value;
            }

        }

        public String SnapAmount
        {
            get
            {
                return m_SnapAmount;
            }
            set
            {
                m_SnapAmount = value;
            }

        }

        /// <summary>
        /// Stored as text beside SnapAmount; nothing here ties its value to the length of any other
        /// field.
        /// </summary>
        public String SnapLen
        {
            get
            {
                return m_SnapLen;
            }
            set
            {
                m_SnapLen = value;
            }

        }

        /// <summary>
        /// Takes any string as given; no length limit or format is enforced.
        /// </summary>
        public String AdditionalData
        {
            get
            {
                return m_AdditionalData;
            }
            set
            {
                m_AdditionalData = value;
            }

        }


        /// <summary>
        /// Like the other fields it starts empty, so an empty HashCard means either never set or
        /// set to empty, and the two cannot be told apart here.
        /// </summary>
        public String HashCard
        {
            get
            {
                return m_HashCard;
            }
            set
            {
                m_HashCard = value;
            }

        }



    }
}
