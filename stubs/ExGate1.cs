// Stand-in for the maker's ExGate1 web service, which mails the install report: it listens on
// 127.0.0.1 at the port that its first argument gives, prints each SendMonitorEmail request as
// the mail that it would send, and answers with the SOAP response.
using System;
using System.Net;
using System.Text;
using System.Xml;

class ExGate1
{
    static void Main(string[] args)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNodeList values = request.GetElementsByTagName("SendMonitorEmail", "http://tempuri.org/")[0].ChildNodes;
            Console.WriteLine("ExGate1 mail, subject: " + values[0].InnerText);
            Console.WriteLine("ExGate1 mail, info: " + values[1].InnerText);
            Console.WriteLine("ExGate1 mail, body:\n" + values[2].InnerText);
            Console.WriteLine("ExGate1 mail, html: " + values[3].InnerText);
            byte[] answer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><SendMonitorEmailResponse xmlns=\"http://tempuri.org/\" /></soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
    }
}
