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
        // The status line of an answer that carries the requested file.
        private const string StatusOk = "^HTTP/\\d\\.\\d 200\\b";

        public static bool Upgrade(BackgroundWorker bworker)
        {
            // Closed in finally, so a failed read or write leaves no socket or file open.
            TcpClient tcpClient = null;
            FileStream fileStream = null;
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
                tcpClient = new TcpClient(serverName, 80);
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
                // Only a 200 answer carries the installer; an error page is not saved.
                if (!Regex.IsMatch(response, StatusOk))
                {
                    throw new InvalidDataException(response.Split('\r', '\n')[0]);
                }
                match = Regex.Match(response, "Content-Length: \\d+");
                match = Regex.Match(match.Value, "\\d+");
                length = Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                fileStream = File.Create(Path.GetTempPath() + @"FenlefenSetup.msi");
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
            finally
            {
                if (fileStream != null) fileStream.Close();
                if (tcpClient != null) tcpClient.Close();
            }
        }

        public static bool UpgradeCheck()
        {
            TcpClient tcpClient = null;
            try
            {
                string response, text;
                Match match;

                var serverName = ConfigurationManager.AppSettings["WebServer"];
                if (String.IsNullOrEmpty(serverName))
                {
                    throw new ArgumentException("WebServer settings missing in config file.", "WebServer");
                }
                tcpClient = new TcpClient(serverName, 80);
                var networkStream = tcpClient.GetStream();
                var networkReader = new StreamReader(networkStream);
                var networkWriter = new StreamWriter(networkStream);
                var request1 = "GET /VAM/version.txt HTTP/1.0\r\n";
                request1 += "Host: " + serverName + "\r\n";
                request1 += "User-Agent: Fenlefen\r\n";
                networkWriter.WriteLine(request1);
                networkWriter.Flush();
                // The numbers of an error page are no version.
                if (!Regex.IsMatch(networkReader.ReadLine() ?? "", StatusOk))
                {
                    return false;
                }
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
            finally
            {
                if (tcpClient != null) tcpClient.Close();
            }
        }
    }
}
