using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Configuration;

namespace CydaNix
{
    internal class Online
    {
        public static bool Upgrade(BackgroundWorker bworker)
        {
            try
            {
                var response = "";
                Match match;
                var length = 0;

                var serverName = ConfigurationManager.AppSettings["WebServer"];
                if (String.IsNullOrEmpty(serverName))
                {
                    throw new ArgumentException("WebServer settings missing in config file.", "WebServer");
                }
                var tcpClient = new TcpClient(serverName, 80);
                var networkStream = tcpClient.GetStream();
                var networkReader = new StreamReader(networkStream);
                var networkWriter = new StreamWriter(networkStream);
                var rawReader = new BinaryReader(networkStream);
                var request1 = "GET /VAM/VAMSetup.msi HTTP/1.0\r\n";
                request1 += "Host: " + serverName + "\r\n";
                request1 += "User-Agent: Fenlefen\r\n";
                networkWriter.WriteLine(request1);
                networkWriter.Flush();
                byte[] buffer;
                do
                {
                    buffer = rawReader.ReadBytes(1);
                    response += Encoding.ASCII.GetString(buffer);
                } while (!(response.EndsWith("\r\n\r\n", StringComparison.Ordinal) || response.EndsWith("\n\n", StringComparison.Ordinal) || buffer.Length <= 0));
                match = Regex.Match(response, "Content-Length: \\d+");
                match = Regex.Match(match.Value, "\\d+");
                length = Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                var fileStream = File.Create(Path.GetTempPath() + @"FenlefenSetup.msi");
                var writer = new BinaryWriter(fileStream);
                var bytesWritten = 0;
                do
                {
                    buffer = rawReader.ReadBytes(1024);
                    bytesWritten += buffer.Length;
                    bworker.ReportProgress(100 * bytesWritten / length);
                    writer.Write(buffer);
                } while (buffer.Length > 0);

                writer.Close();
                fileStream.Close();
                networkReader.Close();
                networkWriter.Close();
                networkStream.Close();
                return true;
            }
            catch (Exception error)
            {
                Helpers.GlobalHelper.ErrorLog(error.Message, error.StackTrace);
                return false;
            }
        }

        public static bool UpgradeCheck()
        {
            try
            {
                string response, text;
                Match match;

                var serverName = ConfigurationManager.AppSettings["WebServer"];
                if (String.IsNullOrEmpty(serverName))
                {
                    throw new ArgumentException("WebServer settings missing in config file.", "WebServer");
                }
                var tcpClient = new TcpClient(serverName, 80);
                var networkStream = tcpClient.GetStream();
                var networkReader = new StreamReader(networkStream);
                var networkWriter = new StreamWriter(networkStream);
                var request1 = "GET /VAM/version.txt HTTP/1.0\r\n";
                request1 += "Host: " + serverName + "\r\n";
                request1 += "User-Agent: Fenlefen\r\n";
                networkWriter.WriteLine(request1);
                networkWriter.Flush();
                while (!networkReader.EndOfStream)
                {
                    text = networkReader.ReadLine();
                    if (text.Length == 0)
                    {
                        break;
                    }
                }
                response = networkReader.ReadToEnd();
                networkReader.Close();
                networkWriter.Close();
                networkStream.Close();
                var r = new Regex("\n", RegexOptions.Multiline);
                if (r.Matches(response).Count > 1)
                {
                    return false;
                }

                match = Regex.Match(response, "\\d+");
                var major = Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                var minor = Convert.ToInt32(match.NextMatch().Value, CultureInfo.InvariantCulture);
                var build = Convert.ToInt32(match.NextMatch().NextMatch().Value, CultureInfo.InvariantCulture);
                var thisVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                match = Regex.Match(thisVersion, "\\d+");
                var major1 = Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                var minor1 = Convert.ToInt32(match.NextMatch().Value, CultureInfo.InvariantCulture);
                var build1 = Convert.ToInt32(match.NextMatch().NextMatch().Value, CultureInfo.InvariantCulture);
                if (major > major1)
                {
                    return true;
                }
                if (major < major1)
                {
                    return false;
                }
                if (minor > minor1)
                {
                    return true;
                }
                if (minor < minor1)
                {
                    return false;
                }
                if (build > build1)
                {
                    return true;
                }
                if (build < build1)
                {
                    return false;
                }
                return false;
            }
            catch (Exception error)
            {
                Helpers.GlobalHelper.ErrorLog(error.Message, error.StackTrace);
                return false;
            }
        }
    }
}
