/*
 * Exercises Transaction end to end against the process owned by the Terminal fixture, checking
 * ReturnCode and reply fields for each public call. Every read of T opens a fresh Transaction, so
 * tests that must stay on one link keep a single instance in t. In the theories the last string
 * argument carries a control text such as rc=FE or bad-crc, and the expected ReturnCode follows
 * from it. The theories also check input rules that Transaction enforces before sending.
 */
using System.Linq;
using POS_PC_v3;
using Xunit;

namespace POS_PC_v3.Tests
{
    /// <summary>
    /// The public calls of Transaction (jobs L1 to L9) against S3 over TCP, then the reply rules
    /// and error paths they rest on.
    /// </summary>
    public class TransactionTests : IClassFixture<Terminal>
    {
        readonly Terminal s3;
        public TransactionTests(Terminal s3) { this.s3 = s3; }
        /// <summary>
        /// Every use calls s3.Open again and so yields a new Transaction, not a cached one.
        /// </summary>
        Transaction T => s3.Open();

        /// <summary>
        /// Builds a MultiPayment list from "account,amount,payer" entries separated by ';'. Empty
        /// text between separators is dropped and an empty account becomes null. Every entry needs
        /// all three fields, so "1111,5000," gives an empty payer.
        /// </summary>
        static Transaction.MultiPaymentReqDataSet[] List(string spec) =>
            spec.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split(','))
                .Select(f => new Transaction.MultiPaymentReqDataSet { AccountID = f[0] == "" ? null : f[0], Amount = f[1], PayerID = f[2] }).ToArray();

        [Fact]
        public void L1_Purchase()
        {
            var r = T.Debits_Goods_And_Service("101", "7", "15000", "", "", "");
            // ReturnCode 100 marks success throughout these tests.
            Assert.Equal((100, "15000", "603799***1234", "12345678"), (r.ReturnCode, r.Amount, r.PAN, r.TerminalNo));
            Assert.NotEqual("0", r.TraceNumber);
            // A twelve-digit amount makes the terminal decline. The decline comes back as
            // ReturnCode 109 with ReasonCode 51 carried through.
            r = T.Debits_Goods_And_Service("102", "7", "999999999999", "", "", "");
            Assert.Equal((109, "51"), (r.ReturnCode, r.ReasonCode));
            // The trailing false selects the overload that leaves the purchase held, the form L2
            // verifies and reverses.
            Assert.Equal(100, T.Debits_Goods_And_Service("103", "7", "15000", "", "", "", false).ReturnCode);
            Assert.Equal(100, T.Debits_Goods_And_Service("104", "7", "15000", "", "", "", "6260001", "1").ReturnCode);
            Assert.Equal(100, T.Etebary_Debits_Goods_And_Service("105", "7", "15000", "", "", "").ReturnCode);
            Assert.Equal(100, T.AppSekeh_Debits_Goods_And_Service("7", "15000", "106", "", "").ReturnCode);
            // The merchant message keeps its last character: letters as ASCII, digits as 0x80 + digit; a settled
            // purchase sends the line with CRLF, both line breaks first.
            T.Debits_Goods_And_Service("107", "7", "15000", "", "Price 15", "", false);
            // The spaces around id=107 stop the search from matching ids that only begin with 107,
            // such as 1070.
            Assert.EndsWith("msg=5072696365208185", s3.LineWith(" id=107 "));
            T.Debits_Goods_And_Service("108", "7", "15000", "", "Price 15", "");
            Assert.EndsWith("msg=0a0d5072696365208185", s3.LineWith(" id=108 "));
        }

        [Fact]
        public void L2_VerifyAndReverseHeldPurchaseOnTheSameLink()
        {
            var t = T;
            // Verify_Service and Reverse_Service are given the held purchase's trace number on the
            // same Transaction, so t is reused instead of T.
            var held = t.Debits_Goods_And_Service("201", "7", "15000", "", "", "", false);
            var r = t.Verify_Service("7", held.TraceNumber);
            Assert.Equal((100, "15000", held.TraceNumber), (r.ReturnCode, r.Amount, r.TraceNumber));
            held = t.Debits_Goods_And_Service("202", "7", "16000", "", "", "", false);
            r = t.Reverse_Service("7", held.TraceNumber);
            Assert.Equal((100, "16000", held.TraceNumber), (r.ReturnCode, r.Amount, r.TraceNumber));
        }

        [Fact]
        public void L3_Payments()
        {
            Assert.Equal(100, T.Payment("301", "7", "15000", "", "1234567890", "").ReturnCode);
            Assert.Equal(100, T.Payment("302", "7", "15000", "123", "1234567890", "", "Thanks").ReturnCode);
            // Entry amounts 5000 and 3000 add up to the total 8000. MultiPaymentList shows that a
            // mismatching total gives 162.
            var r = T.MultiPayment("303", "7", "8000", List("1111,5000,;2222,3000,123"), 1, "");
            Assert.Equal((100, "8000"), (r.ReturnCode, r.Amount));
            Assert.Equal(100, T.MultiPayment("304", "7", "8000", List("1111,5000,;2222,3000,"), 0, "", "Thanks").ReturnCode);
        }

        /// <summary>
        /// Worked example: payId 1234500123 with a 13-digit bill id loses its last five digits,
        /// giving 12345, which as thousands is 12345000. With a 15-digit bill id the same payId
        /// gives just 12345.
        /// </summary>
        [Theory]
        [InlineData("1234567890123", "1234500123", "12345000")]            // up to 13 digits: thousands
        [InlineData("123456789012345", "1234500123", "12345")]             // 14 to 17 digits: pay id less 5 digits
        [InlineData("123456789012345678", "1234567812345678", "12345678")] // 18 digits: pay id less 8 digits
        public void L4_BillPaymentTakesTheAmountFromThePayId(string billId, string payId, string amount)
        {
            var r = T.Bill_Payment_Service("401", "7", billId, payId, "", "");
            Assert.Equal((100, amount), (r.ReturnCode, r.Amount));
        }

        [Fact]
        public void L5_RequestIdThenInquiries()
        {
            // The ReqID returned here is reused as the request id of the purchase, and then by
            // Inquery_Service to find that same purchase.
            var id = T.ID_Request("7", "لطفا کارت بکشید", "Please swipe");
            Assert.Equal(100, id.ReturnCode);
            var paid = T.Debits_Goods_And_Service(id.ReqID, "7", "15000", "", "", "");
            var r = T.Inquery_Service(id.ReqID, "7", "");
            Assert.Equal((100, "15000", paid.TraceNumber), (r.ReturnCode, r.Amount, r.TraceNumber));
            // Last_Inquery_Service takes no request id, yet it is expected to return the trace
            // number of the purchase made just above.
            r = T.Last_Inquery_Service("7", "");
            Assert.Equal((100, paid.TraceNumber), (r.ReturnCode, r.TraceNumber));
        }

        [Fact]
        public void L6_ReadCardThenDebitItOnTheSameLink()
        {
            var t = T;
            // The card read stays on t because the following debit and Mana calls run on that same
            // link.
            var card = t.Get_Card_Service("20", "7", "");
            Assert.Equal((100, "603799***1234"), (card.ReturnCode, card.PAN));
            var r = t.Get_Card_Debits_Goods_And_Service("601", "7", "15000", "", "", "");
            Assert.Equal((100, "15000"), (r.ReturnCode, r.Amount));
            Assert.Equal(100, t.Mana("20", "7").ReturnCode);
            r = t.HashCard("7", "30", "1");
            Assert.Equal((100, 64), (r.ReturnCode, r.HashCard.Length));
        }

        [Fact]
        public void L7_ChargesAndServices()
        {
            Assert.Equal(100, T.EsfahanCitizenCharge("7", "15000", "", "").ReturnCode);
            Assert.Equal(100, T.EsfahanResellerCharge("7", "0", "15000", "123", "", "", "").ReturnCode);
            Assert.Equal(100, T.EsfahanResellerCharge("7", "1", "15000", "123", "1234567890", "", "").ReturnCode);
            Assert.Equal(100, T.EsfahanQR("7", "QR-701", "").ReturnCode);
            Assert.Equal(100, T.Navosh_Charge_Service("702", "7", "15000", "", "").ReturnCode);
            var r = T.Navosh_Inventory_Service("703", "7", "", "");
            Assert.Equal(100, r.ReturnCode);
            // The credit must parse as a long greater than zero, so an empty or non-numeric value
            // fails here.
            Assert.True(long.Parse(r.AccountSaleCreadit) > 0);
            Assert.Equal(100, T.Ghoveh_Ghazai("7", "12345").ReturnCode);
            Assert.Equal(100, T.Debits_Goods_And_Service("704", "7", "15000", "", "و سلام", "").ReturnCode);
        }

        [Fact]
        public void L8_RawCommandsOnTheOpenLink()
        {
            var t = T;
            t.Get_Card_Service("20", "7", "");
            // Raw commands report 0 rather than 100, and each one here follows a card read on the
            // same t.
            Assert.Equal(0, t.Ready_Cancel("Cancel").ReturnCode);
            t.Get_Card_Service("20", "7", "");
            Assert.Equal(0, t.Sekeh("Sekeh").ReturnCode);
        }

        [Fact]
        public void L9_InputChecksReturnTheirCodeAndSendNothing()
        {
            // before and after bracket nine failing calls, and their serial numbers differ by
            // exactly one, which shows none of those calls reached the terminal.
            var before = T.Debits_Goods_And_Service("901", "7", "15000", "", "", "");
            // Amount 0 gives 104, a two-digit field gives 105, payment id 0000 gives 125, a short
            // bill id gives 115 and a pay id containing a letter gives 116.
            Assert.Equal(104, T.Debits_Goods_And_Service("902", "7", "0", "", "", "").ReturnCode);
            Assert.Equal(105, T.Debits_Goods_And_Service("903", "7", "15000", "12", "", "").ReturnCode);
            Assert.Equal(125, T.Payment("904", "7", "15000", "", "0000", "").ReturnCode);
            Assert.Equal(115, T.Bill_Payment_Service("905", "7", "12345", "1234500123", "", "").ReturnCode);
            Assert.Equal(116, T.Bill_Payment_Service("906", "7", "1234567890123", "12345a789", "", "").ReturnCode);
            var t = T;
            // Static Connection fields also act on the already built t. Port 80 gives 166, USB
            // gives 165, an empty serial port name gives 113 and a 100 ms read timeout gives 106.
            Transaction.Connection.POS_IpPort.PORT = 80;
            Assert.Equal(166, t.Debits_Goods_And_Service("907", "7", "15000", "", "", "").ReturnCode);
            Transaction.Connection.POSPC_CommunicationType = "USB";
            Assert.Equal(165, t.Debits_Goods_And_Service("908", "7", "15000", "", "", "").ReturnCode);
            Transaction.Connection.POSPC_CommunicationType = "SERIAL";
            Transaction.Connection.PC_PORT.PortName = "";
            Assert.Equal(113, t.Debits_Goods_And_Service("909", "7", "15000", "", "", "").ReturnCode);
            Transaction.Connection.PC_PORT.PortName = "COM1";
            Transaction.Connection.PC_PORT.ReadTimeout = 100;
            Assert.Equal(106, t.Debits_Goods_And_Service("910", "7", "15000", "", "", "").ReturnCode);
            var after = T.Debits_Goods_And_Service("911", "7", "15000", "", "", "");
            Assert.Equal(long.Parse(before.SerialTransaction) + 1, long.Parse(after.SerialTransaction));
        }

        /// <summary>
        /// The request id is left empty here. rc= sets the reason code in the reply, and any code
        /// not in Transaction's table, blank included, maps to 200.
        /// </summary>
        [Theory]
        [InlineData("OK", 100)]
        [InlineData("FE", 102)]
        [InlineData("FR", 164)]
        [InlineData("BB", 178)]
        [InlineData("ZZ", 200)] // neither listed nor numeric
        [InlineData("", 200)]   // no reason code
        public void ReasonCodeTable(string reasonCode, int returnCode) =>
            Assert.Equal(returnCode, T.Debits_Goods_And_Service("", "7", "15000", "", "", "rc=" + reasonCode).ReturnCode);

        /// <summary>
        /// A reply with a bad checksum gives 164, and one with a bad length gives 101.
        /// </summary>
        [Theory]
        [InlineData("bad-crc", 164)]
        [InlineData("bad-len", 101)]
        public void DamagedReplyIsRejected(string control, int returnCode) =>
            Assert.Equal(returnCode, T.Debits_Goods_And_Service("", "7", "15000", "", "", control).ReturnCode);

        /// <summary>
        /// Eleven entries or no entries give 161, an eleven-digit account gives 125, a zero amount
        /// gives 104, a two-digit payer gives 105, and 5000 plus 3000 against a total of 9000 gives
        /// 162. In the last case the empty middle entry cuts the list to 1111 alone, whose 5000
        /// matches the total.
        /// </summary>
        [Theory]
        [InlineData("", "5000", 161)]
        [InlineData("1,1,;1,1,;1,1,;1,1,;1,1,;1,1,;1,1,;1,1,;1,1,;1,1,;1,1,", "11", 161)]
        [InlineData("12345678901,5000,", "5000", 125)]
        [InlineData("1111,0,", "5000", 104)]
        [InlineData("1111,5000,12", "5000", 105)]
        [InlineData("1111,5000,;2222,3000,", "9000", 162)]
        [InlineData("1111,5000,;,,;2222,3000,", "5000", 100)] // entries after an empty account are left out
        public void MultiPaymentList(string entries, string total, int returnCode) =>
            Assert.Equal(returnCode, T.MultiPayment("", "7", total, List(entries), 0, "").ReturnCode);
    }
}
