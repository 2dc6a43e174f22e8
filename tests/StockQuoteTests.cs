/*
 * Runs StockQuote against a local Python quote script that is reached through the process-wide
 * default web proxy. The constructor picks a free port, starts the script on it, and waits until
 * it accepts connections before setting the proxy. Dispose kills the process. xUnit builds a new
 * class instance for each test, so each test gets its own server.
 */
namespace MSN_Status_Bar.Tests
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using Xunit;

    /// <summary>
    /// Asks the stand-in quote server of stubs/, which this test starts and reaches as the proxy.
    /// </summary>
    public class StockQuoteTests : IDisposable
    {
        private Process server;

        public StockQuoteTests()
        {
            // Binding to port 0 lets the operating system choose a free port, which is read back
            // and then released for the script.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs", "quote_server.py");
            this.server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
            // Retries every 100 ms. The when filter catches the first 50 failures, so the 51st
            // escapes and fails construction after about five seconds.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException) when (tries < 50)
                {
                    Thread.Sleep(100);
                }
            }
            // DefaultWebProxy is static, so every request a StockQuote makes in this process goes
            // to the script.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            this.server.Kill();
        }

        [Fact]
        public void GivesSignedChangeAgainstThePreviousCloseOrNothing()
        {
            // Three requests in a row: the third only goes out once the earlier responses are closed.
            Assert.Equal("", new StockQuote("nosuch").MakeMessage());
            // A lowercase symbol is expected back in upper case, with the price at two decimals
            // and a signed percentage change.
            Assert.Equal("ERTS: 45.20 (+2.73%)", new StockQuote("erts").MakeMessage());
            Assert.Equal("MSFT: 402.50 (-1.96%)", new StockQuote("MSFT").MakeMessage());
        }

        [Fact]
        public void ReadsTheDotDecimalQuoteUnderACommaDecimalCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // fr-FR uses a comma as the decimal separator. The expectation keeps the price with a
            // dot but prints the percentage with a comma.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                Assert.Equal("ERTS: 45.20 (+2,73%)", new StockQuote("erts").MakeMessage());
            }
            finally
            {
                // Restoring the culture in finally keeps it from leaking into later tests on this
                // thread, even when the assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
