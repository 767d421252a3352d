// Stand-in for the legal-document system's web server: serves a site folder on 127.0.0.1 (files, ids, law XML, SQL queries, saves, deletes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

static class Server
{
    class Part { public string Name, File; public byte[] Data; }

    static string site;
    static SqliteConnection db;
    static long lastId = DateTime.Now.Ticks;

    static void Main(string[] args)
    {
        site = Path.GetFullPath(args[0]);
        db = new SqliteConnection("Data Source=:memory:");
        db.Open();
        using (var cmd = new SqliteCommand(File.ReadAllText(Path.Combine(site, "db.sql")), db)) cmd.ExecuteNonQuery();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
        listener.Start();
        Console.WriteLine("Server: " + site + " on port " + args[1]);
        while (true)
        {
            var ctx = listener.GetContext();
            byte[] body;
            try
            {
                body = Handle(ctx.Request, ctx.Response);
                if (body == null) { ctx.Response.StatusCode = 404; body = new byte[0]; }
            }
            catch (Exception e) { ctx.Response.StatusCode = 500; body = Encoding.UTF8.GetBytes(e.ToString()); }
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " " + ctx.Response.StatusCode);
            try
            {
                ctx.Response.ContentLength64 = body.Length;
                if (ctx.Request.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
    }

    static byte[] Handle(HttpListenerRequest req, HttpListenerResponse res)
    {
        string[] segs = Uri.UnescapeDataString(req.RawUrl.Split('?')[0]).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        string route = req.HttpMethod + " " + string.Join("/", segs);
        if (route == "GET id") return Encoding.ASCII.GetBytes(Interlocked.Increment(ref lastId).ToString());
        if (route == "GET law") return ReadFile(Path.Combine(site, "law", req.QueryString["LawId"] + ".xml"), res) ?? Encoding.ASCII.GetBytes("null");
        if (route == "POST query") return Query(Parts(req));
        if (route == "POST save") return Save(Parts(req));
        if (route == "POST delete")
        {
            foreach (string name in (req.QueryString["delfile"] ?? "").Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries))
                if (File.Exists(Path.Combine(site, "files", name))) File.Delete(Path.Combine(site, "files", name));
            return new byte[0];
        }
        return req.HttpMethod == "POST" ? null : ReadFile(Path.Combine(site, Path.Combine(segs)), res);
    }

    static byte[] ReadFile(string file, HttpListenerResponse res)
    {
        if (!File.Exists(file)) return null;
        res.Headers.Add("Last-Modified", File.GetLastWriteTimeUtc(file).ToString("r"));
        return File.ReadAllBytes(file);
    }

    // Runs the uploaded euc-kr SQL; each row becomes an item, the column ID its attribute.
    static byte[] Query(List<Part> parts)
    {
        string sql = Encoding.GetEncoding("euc-kr").GetString(parts.Find(p => p.File != null).Data);
        var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><root>");
        using (var cmd = new SqliteCommand(sql, db))
        using (var r = cmd.ExecuteReader())
            while (r.Read())
            {
                string id = "", cols = "";
                for (int i = 0; i < r.FieldCount; i++)
                {
                    string v = r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i));
                    if (r.GetName(i).ToUpper() == "ID") id = v;
                    else cols += string.Format("<{0}><![CDATA[{1}]]></{0}>", r.GetName(i), v);
                }
                sb.AppendFormat("<item ID=\"{0}\">{1}</item>", SecurityElement.Escape(id), cols);
            }
        return Encoding.UTF8.GetBytes(sb.Append("</root>").ToString());
    }

    // File parts go to saved/<file name> (or saved/<serverfile field>), text fields to saved/<field>.txt.
    static byte[] Save(List<Part> parts)
    {
        string dir = Path.Combine(site, "saved");
        Directory.CreateDirectory(dir);
        Part server = parts.Find(p => p.File == null && p.Name == "serverfile");
        foreach (Part p in parts)
            File.WriteAllBytes(Path.Combine(dir, p.File == null ? p.Name + ".txt" : server != null ? Encoding.UTF8.GetString(server.Data) : p.File), p.Data);
        return new byte[0];
    }

    static List<Part> Parts(HttpListenerRequest req)
    {
        var ms = new MemoryStream();
        req.InputStream.CopyTo(ms);
        byte[] body = ms.ToArray();
        byte[] sep = Encoding.ASCII.GetBytes("--" + Regex.Match(req.ContentType, "boundary=\"?([^\";]+)").Groups[1].Value);
        var parts = new List<Part>();
        for (int pos = IndexOf(body, sep, 0), next; pos >= 0; pos = next)
        {
            int start = pos + sep.Length + 2;
            next = IndexOf(body, sep, start);
            if (next < 0) break;
            int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
            string head = Encoding.UTF8.GetString(body, start, headEnd - start);
            var data = new byte[next - 2 - (headEnd + 4)];
            Array.Copy(body, headEnd + 4, data, 0, data.Length);
            Match star = Regex.Match(head, "\\bfilename\\*=(?i:utf-8)''([^;\\s]*)"), file = Regex.Match(head, "\\bfilename=\"?([^\";\r\n]*)");
            string name = star.Success ? Uri.UnescapeDataString(star.Groups[1].Value) : file.Success ? file.Groups[1].Value : null;
            parts.Add(new Part { Name = Regex.Match(head, "\\bname=\"?([^\";\r\n]*)").Groups[1].Value, File = name == null ? null : name.Substring(name.LastIndexOfAny(new[] { '/', '\\' }) + 1), Data = data });
        }
        return parts;
    }

    static int IndexOf(byte[] data, byte[] find, int from)
    {
        for (int i = from; i <= data.Length - find.Length; i++)
        {
            int k = 0;
            while (k < find.Length && data[i + k] == find[k]) k++;
            if (k == find.Length) return i;
        }
        return -1;
    }
}
