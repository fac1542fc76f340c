// Stand-in for SQL Server, which can't be had on these machines. It speaks only the part of TDS 7.4
// (public MS-TDS specification) that System.Data.SqlClient sends to FeeCollectionSystem: PRELOGIN
// without encryption, LOGIN7 (any login is accepted), SQL batches and sp_executesql calls with
// nvarchar and int parameters. Every statement runs in SQLite; nothing is answered from here. Text
// longer than a varchar(n) column is refused, as SQL Server refuses it.
// Usage: SqlServer <port> <database file> <schema.sql>; a missing database file is created from the
// schema.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

class Program
{
	static void Main(string[] args)
	{
		string constr = "Data Source=" + args[1];
		if (!File.Exists(args[1]))
		{
			using (SqliteConnection db = new SqliteConnection(constr))
			{
				db.Open();
				SqliteCommand cmd = db.CreateCommand();
				cmd.CommandText = File.ReadAllText(args[2]);
				cmd.ExecuteNonQuery();
				// SQL Server refuses text longer than a column's varchar(n), where SQLite would keep it.
				cmd.CommandText = "select m.name, p.name, p.type from sqlite_master m, pragma_table_info(m.name) p where m.type = 'table'";
				List<string> triggers = new List<string>();
				using (SqliteDataReader r = cmd.ExecuteReader())
				{
					while (r.Read())
					{
						Match n = Regex.Match(r.GetString(2), @"char\((\d+)\)", RegexOptions.IgnoreCase);
						if (n.Success)
						{
							foreach (string op in new[] { "insert", "update of " + r.GetString(1) })
							{
								triggers.Add("create trigger \"" + r.GetString(0) + "." + r.GetString(1) + " " + op.Substring(0, 6) + "\" before " + op + " on " + r.GetString(0) + " when length(new." + r.GetString(1) + ") > " + n.Groups[1].Value + " begin select raise(abort, 'String or binary data would be truncated.'); end");
							}
						}
					}
				}
				foreach (string trigger in triggers)
				{
					cmd.CommandText = trigger;
					cmd.ExecuteNonQuery();
				}
			}
		}
		TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("listening on 127.0.0.1," + args[0]);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			new Thread(() => new Session(client.GetStream(), constr).Run()) { IsBackground = true }.Start();
		}
	}
}

class Session
{
	// SQL_Latin1_General_CP1_CI_AS, sent as the default collation and with every text column.
	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

	Stream net;

	SqliteConnection db;

	MemoryStream buf;

	BinaryWriter w;

	byte packetId;

	public Session(Stream net, string constr)
	{
		this.net = net;
		db = new SqliteConnection(constr);
		db.Open();
	}

	public void Run()
	{
		using (db)
		using (net)
		{
			byte type;
			byte[] msg;
			while ((msg = ReadMessage(out type)) != null)
			{
				w = new BinaryWriter(buf = new MemoryStream());
				try
				{
					if (type == 0x12)
					{
						// PRELOGIN: VERSION 15.0.2000 and ENCRYPTION NOT_SUP, so that no TLS is needed.
						w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2 });
					}
					else if (type == 0x10)
					{
						Login(msg);
					}
					else if (type == 0x01)
					{
						// SQL batch: ALL_HEADERS, then the text.
						int p = BitConverter.ToInt32(msg, 0);
						Execute(Encoding.Unicode.GetString(msg, p, msg.Length - p), new List<KeyValuePair<string, object>>(), 0xFD);
					}
					else if (type == 0x03)
					{
						Rpc(msg);
					}
				}
				catch (Exception e)
				{
					w = new BinaryWriter(buf = new MemoryStream());
					Error(e.Message);
					Done(0xFD, 2, 0);
				}
				Send();
			}
		}
	}

	byte[] ReadMessage(out byte type)
	{
		MemoryStream msg = new MemoryStream();
		byte[] head = new byte[8];
		do
		{
			if (!ReadFull(head))
			{
				type = 0;
				return null;
			}
			byte[] body = new byte[(head[2] << 8 | head[3]) - 8];
			if (!ReadFull(body))
			{
				type = 0;
				return null;
			}
			msg.Write(body, 0, body.Length);
		}
		while ((head[1] & 1) == 0);
		type = head[0];
		return msg.ToArray();
	}

	bool ReadFull(byte[] b)
	{
		try
		{
			for (int i = 0, n; i < b.Length; i += n)
			{
				if ((n = net.Read(b, i, b.Length - i)) == 0)
				{
					return false;
				}
			}
			return true;
		}
		catch (IOException)
		{
			return false;
		}
	}

	/// <summary>
	/// Sends the reply as tabular result packets of at most 4096 bytes, the packet size agreed at login.
	/// </summary>
	void Send()
	{
		byte[] data = buf.ToArray();
		int pos = 0;
		do
		{
			int n = Math.Min(4088, data.Length - pos);
			byte[] packet = new byte[n + 8];
			packet[0] = 4;
			packet[1] = (byte)(pos + n == data.Length ? 1 : 0);
			packet[2] = (byte)((n + 8) >> 8);
			packet[3] = (byte)(n + 8);
			packet[6] = ++packetId;
			Array.Copy(data, pos, packet, 8, n);
			net.Write(packet, 0, packet.Length);
			pos += n;
		}
		while (pos < data.Length);
	}

	void Login(byte[] msg)
	{
		string database = Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 68), BitConverter.ToUInt16(msg, 70) * 2);
		Token(0xE3, t => { t.Write((byte)1); BVarChar(t, database); BVarChar(t, "master"); });
		Token(0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(Collation); t.Write((byte)0); });
		Token(0xE3, t => { t.Write((byte)4); BVarChar(t, "4096"); BVarChar(t, "4096"); });
		// LOGINACK answers with the client's own TDS version, which LOGIN7 holds little-endian.
		Token(0xAD, t => { t.Write((byte)1); t.Write(new byte[] { msg[7], msg[6], msg[5], msg[4] }); BVarChar(t, "SQL Server stand-in"); t.Write(new byte[] { 15, 0, 0x07, 0xD0 }); });
		Done(0xFD, 0, 0);
	}

	/// <summary>
	/// sp_executesql: the statement, the parameter declarations, then the parameters by name.
	/// </summary>
	void Rpc(byte[] m)
	{
		int p = BitConverter.ToInt32(m, 0);
		if (BitConverter.ToUInt16(m, p) != 0xFFFF || BitConverter.ToUInt16(m, p + 2) != 10)
		{
			throw new NotSupportedException("Only sp_executesql is supported.");
		}
		p += 6;
		List<KeyValuePair<string, object>> pars = new List<KeyValuePair<string, object>>();
		while (p < m.Length)
		{
			string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
			p += m[p] * 2 + 2;
			byte type = m[p++];
			object value = null;
			if (type == 0x26)
			{
				int len = m[p + 1];
				p += 2;
				if (len == 4)
				{
					value = BitConverter.ToInt32(m, p);
				}
				else if (len == 8)
				{
					value = BitConverter.ToInt64(m, p);
				}
				p += len;
			}
			else if (type == 0xE7 && BitConverter.ToUInt16(m, p) != 0xFFFF)
			{
				int len = BitConverter.ToUInt16(m, p + 7);
				p += 9;
				if (len != 0xFFFF)
				{
					value = Encoding.Unicode.GetString(m, p, len);
					p += len;
				}
			}
			else
			{
				throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
			}
			pars.Add(new KeyValuePair<string, object>(name, value));
		}
		Execute((string)pars[0].Value, pars.GetRange(2, pars.Count - 2), 0xFF);
		Done(0xFE, 0, 0);
	}

	/// <summary>
	/// Runs one statement in SQLite. Columns declared int or date go back as SQL Server's int and
	/// date, the rest as nvarchar.
	/// </summary>
	void Execute(string sql, List<KeyValuePair<string, object>> pars, byte done)
	{
		SqliteCommand cmd = db.CreateCommand();
		cmd.CommandText = sql;
		foreach (KeyValuePair<string, object> par in pars)
		{
			cmd.Parameters.AddWithValue(par.Key, par.Value ?? DBNull.Value);
		}
		using (SqliteDataReader r = cmd.ExecuteReader())
		{
			long count = r.RecordsAffected;
			if (r.FieldCount > 0)
			{
				char[] kinds = new char[r.FieldCount];
				w.Write((byte)0x81);
				w.Write((ushort)r.FieldCount);
				for (int i = 0; i < r.FieldCount; i++)
				{
					string decl = r.GetDataTypeName(i).ToLowerInvariant();
					kinds[i] = decl.Contains("int") ? 'i' : decl.Contains("date") ? 'd' : 's';
					w.Write(0);
					w.Write((ushort)1);
					if (kinds[i] == 'i')
					{
						w.Write(new byte[] { 0x26, 4 });
					}
					else if (kinds[i] == 'd')
					{
						w.Write((byte)0x28);
					}
					else
					{
						w.Write((byte)0xE7);
						w.Write((ushort)8000);
						w.Write(Collation);
					}
					BVarChar(w, r.GetName(i));
				}
				for (count = 0; r.Read(); count++)
				{
					w.Write((byte)0xD1);
					for (int i = 0; i < r.FieldCount; i++)
					{
						object v = r.GetValue(i);
						string s = Convert.ToString(v, CultureInfo.InvariantCulture);
						if (v is DBNull)
						{
							w.Write(kinds[i] == 's' ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 });
						}
						else if (kinds[i] == 'i')
						{
							w.Write((byte)4);
							w.Write(Convert.ToInt32(v));
						}
						else if (kinds[i] == 'd')
						{
							// SQL Server reads '' as 1900-01-01.
							int days = ((s == "" ? new DateTime(1900, 1, 1) : DateTime.Parse(s, CultureInfo.InvariantCulture)) - DateTime.MinValue).Days;
							w.Write((byte)3);
							w.Write((ushort)days);
							w.Write((byte)(days >> 16));
						}
						else
						{
							w.Write((ushort)(s.Length * 2));
							w.Write(Encoding.Unicode.GetBytes(s));
						}
					}
				}
			}
			Done(done, 0x10, count);
		}
	}

	void Error(string message)
	{
		Token(0xAA, t =>
		{
			t.Write(50000);
			t.Write((byte)1);
			t.Write((byte)16);
			t.Write((ushort)message.Length);
			t.Write(Encoding.Unicode.GetBytes(message));
			BVarChar(t, "");
			BVarChar(t, "");
			t.Write(1);
		});
	}

	void Done(byte token, ushort status, long count)
	{
		w.Write(token);
		w.Write(status);
		w.Write((ushort)0);
		w.Write(count);
	}

	void Token(byte type, Action<BinaryWriter> body)
	{
		MemoryStream m = new MemoryStream();
		body(new BinaryWriter(m));
		w.Write(type);
		w.Write((ushort)m.Length);
		w.Write(m.ToArray());
	}

	static void BVarChar(BinaryWriter t, string s)
	{
		t.Write((byte)s.Length);
		t.Write(Encoding.Unicode.GetBytes(s));
	}
}
