// Part of the game server's stand-in: the reply file. Each line "CG_Name -> GC_Name {json}" says: when the client sends
// CG_Name, send it GC_Name with those values. Several lines for one CG_Name are sent in the file's order; several files
// (one a part of the game) are read one after another, so their lines for one CG_Name go out file by file.
// Blank lines and lines starting with '#' are skipped; so are lines naming a message class that the build does not
// hold (yet): each is listed in Skipped.
using System;
using System.Collections.Generic;
using System.IO;

public class ReplyBook
{
	readonly Dictionary<string, List<string>> m_Replies = new Dictionary<string, List<string>>();

	public int Count { get; private set; }
	public readonly List<string> Skipped = new List<string>();

	public static ReplyBook Load(string path, MessageJson json)
	{
		return Load(new[] { path }, json);
	}

	public static ReplyBook Load(IEnumerable<string> paths, MessageJson json)
	{
		ReplyBook book = new ReplyBook();
		foreach (string path in paths)
		{
			book.Read(path, json);
		}
		return book;
	}

	void Read(string path, MessageJson json)
	{
		int number = 0;
		foreach (string raw in File.ReadAllLines(path))
		{
			number++;
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			int arrow = line.IndexOf("->");
			if (arrow < 0)
			{
				throw new FormatException(path + ":" + number + ": expected 'CG_Name -> GC_Name {json}'");
			}
			string request = line.Substring(0, arrow).Trim();
			string reply = line.Substring(arrow + 2).Trim();
			string replyName = reply.Split(' ')[0];
			if (json.FindType(request) == null || json.FindType(replyName) == null)
			{
				Skipped.Add(path + ":" + number + ": no message class is named " + (json.FindType(request) == null ? request : replyName));
				continue;
			}
			json.FromLine(reply);
			List<string> list;
			if (!m_Replies.TryGetValue(request, out list))
			{
				list = new List<string>();
				m_Replies[request] = list;
			}
			list.Add(reply);
			Count++;
		}
	}

	public IList<string> RepliesTo(string request)
	{
		List<string> list;
		return m_Replies.TryGetValue(request, out list) ? list : (IList<string>)Array.Empty<string>();
	}
}
