/*
 * Runs a command-line driver that calls public Transaction methods by name over a single TCP link
 * and prints every property of each returned Result. Main builds one Transaction from HOST and
 * PORT. It takes the calls from the remaining arguments or from standard input, expands {Field}
 * placeholders from the previous Result, and passes each call to Run. Run picks an overload by
 * name and argument count, converts the strings through Convert, and fills trailing optional
 * parameters with their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using POS_PC_v3;

namespace PosExample
{
    /// <summary>
    /// Calls Transaction methods over TCP and prints each Result.
    /// Usage: PosExample HOST PORT METHOD [ARG ...]   one call
    ///        PosExample HOST PORT &lt; calls.txt        one call a line, all on the same link;
    ///        {Field} in a line is replaced by that field of the previous Result, e.g.
    ///        Verify_Service 1 {TraceNumber}
    /// A MultiPayment list is written "account,amount,payer;account,amount,payer".
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Without both host and port nothing can connect. Exit code 2 marks usage failures,
            // the same code returned when no overload matches a call.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: PosExample HOST PORT [METHOD ARG ...]");
                return 2;
            }
            var conn = new Transaction.Connection();
            conn.CommunicationType = "TCP/IP";
            conn.POS_IP = args[0];
            conn.POS_PORTtcp = int.Parse(args[1]);
            conn.POSPC_TCPCOMMU_SocketRecTimeout = 30000;
            var transaction = new Transaction(conn);

            var calls = new List<string[]>();
            // A method given on the command line runs as the only call. Otherwise each non-blank
            // input line becomes a call, split on whitespace with double-quoted runs kept whole
            // and their quotes stripped, so "Please swipe" stays one argument.
            if (args.Length > 2)
                calls.Add(args.Skip(2).ToArray());
            else
                for (string line; (line = Console.ReadLine()) != null;)
                    if (line.Trim().Length > 0)
                        calls.Add(Regex.Matches(line, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToArray());

            Result last = new Result();
            foreach (var call in calls)
            {
                // Each {Name} in an argument is replaced by the value of the Result property with
                // exactly that name, read from the previous reply. For example, {TraceNumber}
                // becomes the last trace number. The method name in call[0] is never expanded.
                var values = call.Skip(1).Select(v => Regex.Replace(v, "{(\\w+)}", m => typeof(Result).GetProperty(m.Groups[1].Value).GetValue(last).ToString())).ToArray();
                last = Run(transaction, call[0], values);
                if (last == null)
                {
                    Console.WriteLine("no method " + call[0] + " taking these " + values.Length + " arguments");
                    return 2;
                }
                Console.WriteLine(call[0] + ":");
                foreach (var property in typeof(Result).GetProperties())
                    Console.WriteLine("  " + property.Name + " = " + property.GetValue(last));
            }
            return 0;
        }

        static Result Run(Transaction transaction, string name, string[] values)
        {
            // Overloads are tried in the order reflection returns them, and the first one that
            // fits and converts wins.
            foreach (var method in typeof(Transaction).GetMethods().Where(m => m.Name == name))
            {
                var parameters = method.GetParameters();
                // An overload fits when it has at least as many parameters as values and every
                // parameter past the given values is optional. For example, three values match a
                // five-parameter method only if its last two have defaults.
                if (values.Length > parameters.Length || !parameters.Skip(values.Length).All(p => p.IsOptional))
                    continue;
                object[] call;
                try
                {
                    // A FormatException rejects only this overload, so text that cannot become a
                    // number can still match a string-typed overload.
                    call = parameters.Select((p, i) => i < values.Length ? Convert(values[i], p.ParameterType) : p.DefaultValue).ToArray();
                }
                catch (FormatException)
                {
                    continue;
                }
                return (Result)method.Invoke(transaction, call);
            }
            return null;
        }

        static object Convert(string value, Type type)
        {
            // The list splits on ';' into entries and each entry on ',' into account, amount and
            // an optional payer that defaults to empty. For example, "1111,5000;2222,3000,123"
            // gives two entries.
            if (type == typeof(Transaction.MultiPaymentReqDataSet[]))
                return value.Split(';').Select(e => e.Split(',')).Select(f => new Transaction.MultiPaymentReqDataSet
                {
                    AccountID = f[0], Amount = f[1], PayerID = f.Length > 2 ? f[2] : ""
                }).ToArray();
            return System.Convert.ChangeType(value, type);
        }
    }
}
