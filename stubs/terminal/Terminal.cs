// Stand-in for the shop's payment terminal, a device that isn't here. It connects to the client's
// wss server (accepting its self-signed certificate), sends CONNECTED, prints each text it
// receives, answers an amount with AMOUNT_RECEIVED and then CANCELLED (it never approves a
// payment), and sends DISCONNECTED and closes when its standard input ends.
//   mono Terminal.exe ADDRESS PORT
using System;
using System.Security.Authentication;
using WebSocketSharp;

static class Terminal
{
    static void Main(string[] args)
    {
        using (WebSocket ws = new WebSocket("wss://" + args[0] + ":" + args[1] + "/"))
        {
            ws.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
            ws.SslConfiguration.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            ws.OnMessage += (sender, e) =>
            {
                Console.WriteLine(e.Data);
                ws.Send("AMOUNT_RECEIVED");
                ws.Send("CANCELLED");
            };
            ws.Connect();
            ws.Send("CONNECTED");
            while (Console.ReadLine() != null)
            {
            }
            ws.Send("DISCONNECTED");
            ws.Close();
        }
    }
}
