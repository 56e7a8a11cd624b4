// Part of the web-service stand-in (see Program.cs): a plain SMTP server on the loopback port given on
// the command line (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT; no TLS, no AUTH). Each
// message is stored as smtp/<n>.eml with its envelope in a Return-Path and an X-Envelope-To header.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServiceStandIn
{
	public static class SmtpSink
	{
		private const int MaxLine = 1024 * 1024;

		public static void Run(TcpListener listener, Store store)
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread session = new Thread(() => Session(client, store));
				session.IsBackground = true;
				session.Start();
			}
		}

		private static void Session(TcpClient client, Store store)
		{
			Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					stream.ReadTimeout = 120000;
					StreamReader reader = new StreamReader(stream, latin1);
					StreamWriter writer = new StreamWriter(stream, latin1);
					writer.NewLine = "\r\n";
					writer.AutoFlush = true;
					writer.WriteLine("220 127.0.0.1 ServiceStandIn SMTP ready");

					string from = null;
					List<string> to = new List<string>();
					string line;
					while ((line = ReadLine(reader)) != null)
					{
						string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
						if (command == "HELO" || command == "EHLO")
						{
							writer.WriteLine("250 127.0.0.1");
						}
						else if (line.StartsWith("MAIL FROM:", StringComparison.OrdinalIgnoreCase))
						{
							from = Address(line.Substring(10));
							to.Clear();
							writer.WriteLine("250 OK");
						}
						else if (line.StartsWith("RCPT TO:", StringComparison.OrdinalIgnoreCase))
						{
							if (from == null)
							{
								writer.WriteLine("503 MAIL first");
							}
							else
							{
								to.Add(Address(line.Substring(8)));
								writer.WriteLine("250 OK");
							}
						}
						else if (command == "DATA")
						{
							if (to.Count == 0)
							{
								writer.WriteLine("503 RCPT first");
								continue;
							}
							writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
							StringBuilder message = new StringBuilder();
							message.Append("Return-Path: <").Append(from).Append(">\r\n");
							message.Append("X-Envelope-To: ").Append(string.Join(", ", to)).Append("\r\n");
							while ((line = ReadLine(reader)) != null && line != ".")
							{
								message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
								if (message.Length > Program.MaxBody)
								{
									// The session ends right after this reply without reading the
									// rest of the message, whereas a standard SMTP server reads on
									// to the final dot, then rejects the message and keeps the
									// session open.
									writer.WriteLine("552 message too large");
									return;
								}
							}
							if (line == null)
							{
								return;
							}
							int n = store.StoreSmtpMessage(message.ToString());
							writer.WriteLine("250 OK stored as " + n + ".eml");
							from = null;
							to.Clear();
						}
						else if (command == "RSET")
						{
							from = null;
							to.Clear();
							writer.WriteLine("250 OK");
						}
						else if (command == "NOOP")
						{
							writer.WriteLine("250 OK");
						}
						else if (command == "QUIT")
						{
							writer.WriteLine("221 Bye");
							return;
						}
						else
						{
							// Any other command, VRFY included, gets 502 here, whereas a full SMTP
							// server also answers VRFY.
							writer.WriteLine("502 Command not implemented");
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("smtp: " + e.Message);
			}
		}

		// one line without its CR LF; null at the end of the stream; an over-long line ends the session
		private static string ReadLine(StreamReader reader)
		{
			string line = reader.ReadLine();
			if (line != null && line.Length > MaxLine)
			{
				throw new IOException("line too long");
			}
			return line;
		}

		private static string Address(string argument)
		{
			argument = argument.Trim();
			int open = argument.IndexOf('<');
			int close = argument.IndexOf('>');
			if (open >= 0 && close > open)
			{
				return argument.Substring(open + 1, close - open - 1);
			}
			int space = argument.IndexOf(' ');
			return space > 0 ? argument.Substring(0, space) : argument;
		}
	}
}
