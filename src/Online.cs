/*
 * Asks a web server, named by the WebServer app setting, whether a newer release exists and
 * downloads its installer, using plain HTTP/1.0 on port 80. UpgradeCheck fetches a version text
 * and compares its first three numbers with the running assembly's version. Upgrade streams the
 * installer into the temp folder and reports percent progress through the given BackgroundWorker.
 * Each method opens its own connection. Each logs any exception through
 * Helpers.GlobalHelper.ErrorLog and returns false instead of throwing, so callers only see success
 * or failure.
 */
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

        /// <summary>
        /// Returns true once the whole body has been written to FenlefenSetup.msi in the temp
        /// folder, and false on any failure. The worker must have progress reporting enabled, since
        /// ReportProgress is called for every block read.
        /// </summary>
        public static bool Upgrade(BackgroundWorker backgroundWorker)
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
                // Request lines end in CRLF, and the terminator WriteLine adds after the last
                // header forms the blank line that ends the request. Under HTTP/1.0 the server
                // closes the connection after the body, which is how the download loop finds its
                // end.
                var request = "GET /VAM/VAMSetup.msi HTTP/1.0\r\n";
                request += "Host: " + serverName + "\r\n";
                request += "User-Agent: Fenlefen\r\n";
                networkWriter.WriteLine(request);
                networkWriter.Flush();
                byte[] buffer;
                // Headers are read one byte at a time straight from the network stream, so no byte
                // of the body is consumed early. Reading stops at a blank line, in CRLF or bare LF
                // form, or when the stream ends.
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
                // The first Content-Length header gives the total size used for progress. If it is
                // absent, the empty match fails to convert and the catch returns false.
                match = Regex.Match(response, "Content-Length: \\d+");
                match = Regex.Match(match.Value, "\\d+");
                length = Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                fileStream = File.Create(Path.GetTempPath() + @"FenlefenSetup.msi");
                var writer = new BinaryWriter(fileStream);
                var bytesWritten = 0;
                // Blocks of up to 1024 bytes are copied until ReadBytes returns an empty array at
                // end of stream. Progress is the integer percentage of bytes so far, e.g. 1024 of
                // 4096 bytes reports 25.
                do
                {
                    buffer = rawReader.ReadBytes(1024);
                    bytesWritten += buffer.Length;
                    backgroundWorker.ReportProgress(100 * bytesWritten / length);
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
                // Runs on both paths; on success the streams are already closed and closing them
                // again has no effect.
                if (fileStream != null) fileStream.Close();
                if (tcpClient != null) tcpClient.Close();
            }
        }

        /// <summary>
        /// Returns true only when the server's version is strictly newer than the running
        /// assembly's. An unreachable server, a non-200 answer, a malformed body, or an equal or
        /// older version all give false.
        /// </summary>
        public static bool UpgradeCheck()
        {
            TcpClient tcpClient = null;
            try
            {
                string response, header;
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
                var request = "GET /VAM/version.txt HTTP/1.0\r\n";
                request += "Host: " + serverName + "\r\n";
                request += "User-Agent: Fenlefen\r\n";
                networkWriter.WriteLine(request);
                networkWriter.Flush();
                // The numbers of an error page are no version.
                if (!Regex.IsMatch(networkReader.ReadLine() ?? "", StatusOk))
                {
                    return false;
                }
                // Header lines are skipped up to the blank line, so ReadToEnd returns the body
                // only.
                while (!networkReader.EndOfStream)
                {
                    header = networkReader.ReadLine();
                    if (header.Length == 0)
                    {
                        break;
                    }
                }
                response = networkReader.ReadToEnd();
                networkReader.Close();
                networkWriter.Close();
                networkStream.Close();
                // The body may hold at most one line feed, that is a single version line with an
                // optional trailing newline; anything longer is rejected.
                var lineBreak = new Regex("\n", RegexOptions.Multiline);
                if (lineBreak.Matches(response).Count > 1)
                {
                    return false;
                }

                // The first three runs of digits are taken as major, minor and build, whatever
                // separates them. A body with fewer than three makes a conversion throw, which the
                // catch turns into false.
                match = Regex.Match(response, "\\d+");
                var major = Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                var minor = Convert.ToInt32(match.NextMatch().Value, CultureInfo.InvariantCulture);
                var build = Convert.ToInt32(match.NextMatch().NextMatch().Value, CultureInfo.InvariantCulture);
                // Version.ToString gives four dotted parts here, and the fourth is ignored.
                var thisVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                match = Regex.Match(thisVersion, "\\d+");
                var thisMajor = Convert.ToInt32(match.Value, CultureInfo.InvariantCulture);
                var thisMinor = Convert.ToInt32(match.NextMatch().Value, CultureInfo.InvariantCulture);
                var thisBuild = Convert.ToInt32(match.NextMatch().NextMatch().Value, CultureInfo.InvariantCulture);
                if (major > thisMajor)
                {
                    return true;
                }
                if (major < thisMajor)
                {
                    return false;
                }
                if (minor > thisMinor)
                {
                    return true;
                }
                if (minor < thisMinor)
                {
                    return false;
                }
                if (build > thisBuild)
                {
                    return true;
                }
                if (build < thisBuild)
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
