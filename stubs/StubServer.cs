// STAND-IN for the library's servers, for local testing of MyOPAC only: NOT the real services.
// It plays the vendor's library directory (/libconnect.asmx), a library's reader service (/readerservice.asmx),
// both SOAP 1.1 document/literal wrapped, and the library website's files (/<site>/zlisimages/BookImages/*.jpg,
// /<site>/Files/<FileName>.pdf). Written from the client's callers; all answers come from stubs/data.xml
// (test logins are listed there); loans and passwords change in memory only.
// Run: mono stubs/bin/Debug/net48/StubServer.exe [port]   (default 18080, listens on 127.0.0.1 only)
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

class Row : Dictionary<string, string>
{
    public new string this[string k] { get { string v; return TryGetValue(k, out v) ? v : ""; } set { base[k] = value; } }
    public int I(string k) { int v; int.TryParse(this[k], out v); return v; }
}

class Fail : Exception { public Fail(string m) : base(m) { } }

class Args
{
    public Dictionary<string, string> P = new Dictionary<string, string>();
    public int? Total;
    public string S(string k) { string v; return P.TryGetValue(k, out v) ? v : ""; }
    public int N(string k)
    {
        string v;
        if (!P.TryGetValue(k, out v)) throw new ArgumentException("Missing parameter " + k);
        return int.Parse(v.Trim(), CultureInfo.InvariantCulture);
    }
}

static class StubServer
{
    const string Tns = "http://tempuri.org/", SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
    const string Jpeg = "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDABQODxIPDRQSEBIXFRQYHjIhHhwcHj0sLiQySUBMS0dARkVQWnNiUFVtVkVGZIhlbXd7gYKBTmCNl4x9lnN+gXz/2wBDARUXFx4aHjshITt8U0ZTfHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHx8fHz/wAARCABQADwDASIAAhEBAxEB/8QAFQABAQAAAAAAAAAAAAAAAAAAAAb/xAAUEAEAAAAAAAAAAAAAAAAAAAAA/8QAFQEBAQAAAAAAAAAAAAAAAAAAAAL/xAAUEQEAAAAAAAAAAAAAAAAAAAAA/9oADAMBAAIRAxEAPwCgAQoAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAB//Z";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly StringComparison OIC = StringComparison.OrdinalIgnoreCase;
    static readonly object Gate = new object();
    static readonly Dictionary<string, List<Row>> Db = new Dictionary<string, List<Row>>();
    static readonly Dictionary<string, Func<Args, object>> Lib = new Dictionary<string, Func<Args, object>>(), Rdr = new Dictionary<string, Func<Args, object>>();
    static Row Cfg;
    static string Root;

    static void Main(string[] argv)
    {
        int port = argv.Length > 0 ? int.Parse(argv[0]) : 18080;
        for (Root = AppDomain.CurrentDomain.BaseDirectory; !File.Exists(Path.Combine(Root, "data.xml"));)
            Root = Path.GetDirectoryName(Root.TrimEnd('/', '\\')) ?? throw new FileNotFoundException("data.xml not found above the program's folder");
        var x = XElement.Parse(File.ReadAllText(Path.Combine(Root, "data.xml")).Replace("{PORT}", port.ToString()));
        Cfg = ToRow(x);
        foreach (var e in x.Elements()) T(e.Name.LocalName).Add(ToRow(e));
        Register();
        var hl = new HttpListener();
        hl.Prefixes.Add("http://127.0.0.1:" + port + "/");
        hl.Start();
        Console.WriteLine("StubServer (stand-in, not the real library servers) on http://127.0.0.1:" + port + "/ data " + Root);
        while (true) { var c = hl.GetContext(); ThreadPool.QueueUserWorkItem(_ => Handle(c)); }
    }

    static Row ToRow(XElement e)
    {
        var r = new Row();
        foreach (var a in e.Attributes()) r[a.Name.LocalName] = a.Value;
        if (!e.HasElements && e.Value.Trim() != "") r["Text"] = e.Value.Trim();
        return r;
    }

    static List<Row> T(string n) { List<Row> l; if (!Db.TryGetValue(n, out l)) Db[n] = l = new List<Row>(); return l; }

    // ---------------------------------------------------------------- HTTP
    static void Handle(HttpListenerContext c)
    {
        int code = 200; string type = "text/xml; charset=utf-8", op = ""; byte[] body;
        string path = Regex.Replace(Uri.UnescapeDataString(c.Request.Url.AbsolutePath), "/{2,}", "/");
        try
        {
            bool lib = path.Equals("/libconnect.asmx", OIC);
            if (c.Request.HttpMethod == "POST" && (lib || path.Equals("/readerservice.asmx", OIC)))
                body = Soap(lib ? Lib : Rdr, lib ? Cfg["LibAuth"] : Cfg["ReaderAuth"], c.Request.InputStream, ref code, out op);
            else if (c.Request.HttpMethod == "GET") body = Get(path, ref code, ref type);
            else { code = 405; type = "text/plain"; body = Encoding.UTF8.GetBytes("Method not allowed"); }
        }
        catch (Exception e) { code = 500; type = "text/plain"; body = Encoding.UTF8.GetBytes(e.ToString()); }
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + c.Request.HttpMethod + " " + path + " " + op + " -> " + code);
        try
        {
            c.Response.StatusCode = code; c.Response.ContentType = type; c.Response.ContentLength64 = body.Length;
            // An e-book file arrives as over a slow line: its first half, then the rest a second later.
            int part = type == "application/pdf" ? body.Length / 2 : body.Length;
            c.Response.OutputStream.Write(body, 0, part); c.Response.OutputStream.Flush();
            if (part < body.Length) { Thread.Sleep(1000); c.Response.OutputStream.Write(body, part, body.Length - part); }
            c.Response.Close();
        }
        catch { }
    }

    static byte[] Get(string path, ref int code, ref string type)
    {
        var m = Regex.Match(path, @"^/([^/]+)/(?:zlisimages/BookImages/(M|MD)?(\d+)\.jpg|Files/([^/]+)\.pdf)$", RegexOptions.IgnoreCase);
        bool site = m.Success && T("Library").Any(l => new Uri(l["WebsiteUrl"]).AbsolutePath.Trim('/').Equals(m.Groups[1].Value, OIC));
        if (site && m.Groups[3].Success)
        {
            string k = m.Groups[2].Value.ToUpperInvariant(), id = int.Parse(m.Groups[3].Value).ToString();
            if (T(k == "" ? "Record" : k == "M" ? "Magazine" : "Issue").Any(r => r["ID"] == id)) { type = "image/jpeg"; return Convert.FromBase64String(Jpeg); }
        }
        else if (site && T("Record").Any(r => Files(r).Any(f => f[1].Equals(m.Groups[4].Value, OIC))))
        { type = "application/pdf"; return File.ReadAllBytes(Path.Combine(Root, "ebook.pdf")); }
        code = 404; type = "text/plain";
        return Encoding.UTF8.GetBytes("Not found (stand-in library website)");
    }

    static byte[] Soap(Dictionary<string, Func<Args, object>> ops, string auth, Stream input, ref int code, out string op)
    {
        XElement call;
        op = "";
        try { call = XDocument.Load(input).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First(); }
        catch (Exception e) { code = 500; return Envelope(w => Fault(w, "soap:Client", "Bad SOAP request: " + e.Message)); }
        op = call.Name.LocalName;
        Func<Args, object> f;
        // The method is chosen by the element name inside the SOAP Body, and the SOAPAction header
        // is never read. An ASP.NET .asmx service picks the method from that header by default;
        // only this fault's wording matches what such a service sends.
        if (call.Name.NamespaceName != Tns || !ops.TryGetValue(op, out f))
        { code = 500; string n = op; return Envelope(w => Fault(w, "soap:Client", "Server did not recognize the value of HTTP Header SOAPAction: " + Tns + n + ".")); }
        var a = new Args();
        foreach (var e in call.Elements()) a.P[e.Name.LocalName] = e.Value;
        object res;
        try
        {
            if (a.S("authenticationCode") != auth) throw new Fail("Mã xác thực ứng dụng không hợp lệ!");
            lock (Gate) res = f(a);
        }
        catch (Exception e)
        {
            string msg = (e is Fail ? "[FAIL]" : "[ERROR]") + e.Message;
            var t = Tab("Error", "Exception", new[] { new object[] { msg } });
            res = op == "GetBookDetail1" ? (object)new DataSet("BookDetail") { Tables = { t } }
                : op == "GetBookMarcText" || op == "ReaderChangePass1" || op == "ReturnBook" ? (object)msg : t;
        }
        string name = op;
        bool hasTotal = a.P.ContainsKey("totalRecords");
        return Envelope(w =>
        {
            w.WriteStartElement(name + "Response", Tns);
            w.WriteStartElement(name + "Result", Tns);
            if (res is string) w.WriteString((string)res); else ((IXmlSerializable)res).WriteXml(w);
            w.WriteEndElement();
            if (hasTotal) w.WriteElementString("totalRecords", Tns, (a.Total ?? (int.TryParse(a.S("totalRecords"), out int t0) ? t0 : 0)).ToString(Inv));
            w.WriteEndElement();
        });
    }

    static void Fault(XmlWriter w, string fc, string msg)
    {
        w.WriteStartElement("soap", "Fault", SoapNs);
        w.WriteElementString("faultcode", fc); w.WriteElementString("faultstring", msg); w.WriteElementString("detail", "");
        w.WriteEndElement();
    }

    static byte[] Envelope(Action<XmlWriter> body)
    {
        var ms = new MemoryStream();
        using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
        {
            w.WriteStartDocument();
            w.WriteStartElement("soap", "Envelope", SoapNs);
            w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
            w.WriteStartElement("Body", SoapNs);
            body(w);
            w.WriteEndDocument();
        }
        return ms.ToArray();
    }

    // cols: "Name,Other:i,Amount:d" (string unless :i int / :d decimal); "" in a typed column is a null.
    static DataTable Tab(string name, string cols, IEnumerable<object[]> rows)
    {
        var t = new DataTable(name);
        foreach (var s in cols.Split(',').Select(c => c.Split(':')))
            t.Columns.Add(s[0], s.Length < 2 ? typeof(string) : s[1] == "i" ? typeof(int) : typeof(decimal));
        foreach (var r in rows)
            t.Rows.Add(r.Select((v, i) => v == null || (v as string == "" && t.Columns[i].DataType != typeof(string)) ? DBNull.Value : v).ToArray());
        t.AcceptChanges();
        return t;
    }

    // ---------------------------------------------------------------- data helpers
    static DateTime D(string s)
    {
        if (s == "") return DateTime.MinValue;
        if (s[0] == '+' || s[0] == '-') return DateTime.Today.AddDays(int.Parse(s, Inv));
        return DateTime.ParseExact(s, new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "dd/MM/yyyy" }, Inv, DateTimeStyles.None);
    }
    static string Dv(string s) { return s == "" ? "" : D(s).ToString("dd/MM/yyyy", Inv); }
    static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", Inv); }
    static string Norm(string s) { return s.Normalize(NormalizationForm.FormC).ToLowerInvariant(); }
    static string Md5(string s) { return string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("X2"))); }
    static IEnumerable<string> Split(string s, char c) { return s.Split(new[] { c }, StringSplitOptions.RemoveEmptyEntries); }

    static Row Reader(int id) { return T("Reader").FirstOrDefault(r => r.I("ReaderID") == id) ?? throw new Fail("Không tìm thấy bạn đọc có mã " + id + "!"); }
    static Row Rec(int id)
    {
        var r = T("Record").FirstOrDefault(x => x.I("ID") == id) ?? throw new Fail("Không tìm thấy tài liệu có mã " + id + "!");
        // A record whose data marks a Fault plays a server fault: the answer carries the [ERROR] marker.
        if (r["Fault"] != "") throw new InvalidOperationException(r["Fault"]);
        return r;
    }
    static Row Grp(Row r) { return T("Group").FirstOrDefault(g => g["ID"] == r["Group"]) ?? new Row(); }
    static IEnumerable<string[]> Copies(Row r) { return Split(r["Copies"], ' ').Select(s => s.Split('@')); } // CopyID@InventoryID
    static IEnumerable<string[]> Files(Row r) { return Split(r["Files"], ' ').Select(s => s.Split(':')); }   // RecordDocumentID:FileName
    static Row RecOfCopy(string id) { return T("Record").FirstOrDefault(r => Copies(r).Any(c => c[0] == id)) ?? new Row(); }
    static Row RecOfFile(string id) { return T("Record").FirstOrDefault(r => Files(r).Any(f => f[0] == id)); }
    static bool OnLoan(string copy) { return T("Loan").Any(l => l["Copy"] == copy && l["Back"] == ""); }
    static bool Active(Row l) { return l["Back"] == "" && D(l["End"]) >= DateTime.Now; }

    // MARC text lines "=245  10$aTitle :$bsub /$cAuthor": subfields of the wanted codes ("" = all) joined by a space, fields by sep.
    static string M(Row r, string tag, string codes = "", string sep = "; ")
    {
        return string.Join(sep, Split(r["Text"], '\n').Select(l => l.Trim()).Where(l => l.Length > 4 && l.Substring(1, 3) == tag)
            .Select(l => Clean(string.Join(" ", l.Split('$').Skip(1).Where(s => s.Length > 1 && (codes == "" || codes.IndexOf(s[0]) >= 0)).Select(s => s.Substring(1).Trim()))))
            .Where(s => s != ""));
    }
    static string Clean(string s) { return s.Trim().TrimEnd(' ', '/', ':', ';', ',', '.', '=').Trim(); }
    static string Title(Row r) { var t = M(r, "245", "abnp"); return t != "" ? t : M(r, "246", "ab"); }
    static string Author(Row r) { var a = M(r, "100", "a"); return a != "" ? a : M(r, "700", "a", "\n").Split('\n')[0]; }
    static string Year(Row r) { return M(r, "260", "c"); }
    static int YearN(Row r) { var m = Regex.Match(Year(r), @"\d{4}"); return m.Success ? int.Parse(m.Value) : 0; }
    static string Field(Row r, string f)
    {
        switch (f)
        {
            case "title": return M(r, "245") + " | " + M(r, "246");
            case "author": return M(r, "100", "a") + " | " + M(r, "700", "a") + " | " + M(r, "110", "a");
            case "subject": return M(r, "650") + " | " + M(r, "653");
            case "date_publication": return Year(r);
            case "classification_dewey": return M(r, "082");
        }
        throw new Fail("Trường tìm kiếm không hợp lệ: " + f);
    }
    static bool Words(string text, string words) { var t = Norm(text); return Split(Norm(words), ' ').All(w => t.Contains(w)); }
    static bool TA(Row r, string words) { return Words(Title(r) + " | " + Field(r, "author"), words); }

    const string BookCols = "RecordID:i,Title,Author,PublishYear,Publisher,RecordGroupName,TotalCopies:i,AvailableCopies:i,TotalFiles:i,RecordDocumentID:i";
    static object[] BookRow(Row r)
    {
        var cs = Copies(r).ToList(); var fs = Files(r).ToList();
        return new object[] { r.I("ID"), Title(r), Author(r), Year(r), M(r, "260"), Grp(r)["Name"], cs.Count, cs.Count(c => !OnLoan(c[0])), fs.Count, fs.Count > 0 ? fs[0][0] : "" };
    }
    static DataTable Page(Args a, string name, string cols, IEnumerable<object[]> rows, bool totalCol = false)
    {
        var all = rows.ToList(); a.Total = all.Count;
        var page = all.Skip(Math.Max(0, a.N("start"))).Take(Math.Max(0, a.N("count")));
        return Tab(name, cols + (totalCol ? ",TotalRecords:i" : ""), totalCol ? page.Select(r => r.Concat(new object[] { all.Count }).ToArray()) : page);
    }

    // ---------------------------------------------------------------- operations
    static void Register()
    {
        Lib["GetLibraries_PC"] = a => Tab("Libraries", "LibraryID:i,LibraryAlias,LibraryName,ReaderServiceUrl,WebsiteUrl,AllowLogin:i",
            T("Library").Select(l => new object[] { l["LibraryID"], l["LibraryAlias"], l["LibraryName"], l["ReaderServiceUrl"], l["WebsiteUrl"], l["AllowLogin"] }));
        Lib["GetNewVersion_PC"] = a => Tab("Versions", "VersionNumber,VersionNote,ReleaseDate",
            T("Version").Select(v => new object[] { v["VersionNumber"], v["VersionNote"], Dv(v["ReleaseDate"]) }));

        Rdr["ReaderLoginWithCardNumber1"] = a =>
        {
            var r = T("Reader").FirstOrDefault(x => x["CardNumber"].Equals(a.S("cardNumber").Trim(), OIC));
            if (r == null || !r["PW"].Equals(a.S("password"), OIC)) throw new Fail("Số thẻ hoặc mật khẩu không đúng, vui lòng kiểm tra lại!");
            return Tab("Reader", "ReaderID:i,CardNumber,ReaderName,PW", new[] { new object[] { r["ReaderID"], r["CardNumber"], r["ReaderName"], r["PW"] } });
        };
        Rdr["ReaderInfo1"] = a =>
        {
            var r = Reader(a.N("readerId"));
            const string cols = "CardNumber,StudentID,ReaderName,GenderName,DateOfBirth,Email,Phone,Address,DepartmentName,GroupName,GroupYear,RoleName,ReaderTypeName,GradeName,EndDate";
            return Tab("ReaderInfo", "ReaderID:i," + cols, new[] { new object[] { r["ReaderID"] }.Concat(cols.Split(',').Select(c => r[c])).ToArray() });
        };
        Rdr["ReaderChangePass1"] = a =>
        {
            var r = Reader(a.N("readerId"));
            if (!r["PW"].Equals(a.S("oldPassword"), OIC)) throw new Fail("Mật khẩu cũ không đúng!");
            if (a.S("newPassword").Trim() == "") throw new Fail("Mật khẩu mới không hợp lệ!");
            r["PW"] = a.S("newPassword").Trim();
            return "OK";
        };
        Rdr["ReaderCopyHistory1"] = a =>
        {
            var r = Reader(a.N("readerId")); int mode = a.N("mode"); var rows = new List<Tuple<DateTime, object[]>>();
            if (mode == 0 || mode == 2)
                foreach (var l in T("Loan").Where(l => l["Reader"] == r["ReaderID"] && (mode == 2 || l["Back"] == "")))
                    rows.Add(Tuple.Create(D(l["From"]), new object[] { l["Copy"], Title(RecOfCopy(l["Copy"])), Dv(l["From"]),
                        l["Back"] != "" ? "- Đã trả: " + Dv(l["Back"]) : "- Hạn trả: " + Dv(l["Due"]) + (D(l["Due"]) < DateTime.Today ? " (quá hạn)" : ""), l["Fine"] }));
            else if (mode == 4 || mode == 5)
                foreach (var l in T("EbookLoan").Where(l => l["Reader"] == r["ReaderID"] && (mode == 5 || Active(l))))
                {
                    var rec = RecOfFile(l["RecordDocumentID"]) ?? new Row();
                    rows.Add(Tuple.Create(D(l["From"]), new object[] { Files(rec).Where(f => f[0] == l["RecordDocumentID"]).Select(f => f[1]).FirstOrDefault() ?? l["RecordDocumentID"],
                        Title(rec), Dv(l["From"]), Active(l) ? "- Hạn đọc: " + Dv(l["End"]) : l["Back"] != "" ? "- Đã trả: " + Dv(l["Back"]) : "- Hết hạn: " + Dv(l["End"]), "" }));
                }
            else throw new Fail("Chế độ xem không hợp lệ: " + mode);
            return Page(a, "CopyHistory", "CopyID,Title,LoanDate,Note,PunishAmount:d", rows.OrderByDescending(t => t.Item1).Select(t => t.Item2), true);
        };

        Rdr["Books_GetRecordGroups1"] = a => Groups("B");
        Rdr["Thesis_GetRecordGroups1"] = a => Groups("T");
        Rdr["Books_GetInventories1"] = a => Invs("B");
        Rdr["Thesis_GetInventories1"] = a => Invs("T");
        Rdr["Books_Search1"] = a => Search(a, "B");
        Rdr["Thesis_Search1"] = a => Search(a, "T");
        Rdr["Books_SearchEbook1"] = a => Page(a, "Ebooks", BookCols, T("Record")
            .Where(r => r["Files"] != "" && TA(r, a.S("searchContent")))
            .OrderBy(Title, StringComparer.InvariantCultureIgnoreCase).ThenBy(r => r.I("ID")).Select(BookRow));
        Rdr["Books_SearchReaderEbook1"] = a =>
        {
            var rd = Reader(a.N("readerId"));
            return Page(a, "ReaderEbooks", BookCols + ",FileName,LoanDate,EndDate", T("EbookLoan").Where(l => l["Reader"] == rd["ReaderID"] && Active(l))
                .OrderByDescending(l => D(l["From"])).Select(l => new { l, r = RecOfFile(l["RecordDocumentID"]) })
                .Where(x => x.r != null && TA(x.r, a.S("searchContent")))
                .Select(x => BookRow(x.r).Take(9).Concat(new object[] { x.l["RecordDocumentID"], Files(x.r).First(f => f[0] == x.l["RecordDocumentID"])[1], Dv(x.l["From"]), Dv(x.l["End"]) }).ToArray()));
        };
        Rdr["GetBookMarcText"] = a => Rec(a.N("recordId"))["Text"] + "\n";
        Rdr["GetBookDetail1"] = a =>
        {
            var r = Rec(a.N("recordId"));
            string dewey = M(r, "082", "a"), cutter = M(r, "082", "b");
            var info = Tab("RecordInfo", "RecordID:i,RecordGroupName,Title,Author,AuthorMore,DeweyCutter,Publisher,PublishYear,Descriptions,Specialization,CurriculumName,Subject,Sumarize",
                new[] { new object[] { r["ID"], Grp(r)["Name"], Title(r), Author(r), M(r, "700", "a"), dewey + (dewey == "" || cutter == "" ? "" : " / ") + cutter,
                    M(r, "260"), Year(r), M(r, "300"), M(r, "721", "a"), M(r, "722"), M(r, "650"), M(r, "500") } });
            var inv = Tab("Inventories", "InventoryID:i,InventoryName,TotalCopies:i,AvailableCopies:i", Copies(r).GroupBy(c => c[1]).Select(g => new object[] {
                g.Key, (T("Inventory").FirstOrDefault(i => i["ID"] == g.Key) ?? new Row())["Name"], g.Count(), g.Count(c => !OnLoan(c[0])) }));
            var docs = Tab("RecordDocuments", "RecordDocumentID:i,RecordID:i,FileName", Files(r).Select(f => new object[] { f[0], r["ID"], f[1] }));
            return new DataSet("BookDetail") { Tables = { info, inv, docs } };
        };
        Rdr["DownloadBook1"] = a =>
        {
            var rd = T("Reader").FirstOrDefault(x => x["PW"].Equals(a.S("readerPassword"), OIC)) ?? throw new Fail("Tài khoản bạn đọc không hợp lệ, vui lòng đăng nhập lại!");
            if (D(rd["EndDate"]) < DateTime.Today) throw new Fail("Thẻ bạn đọc đã hết hạn, không thể mượn tài liệu số!");
            string doc = a.N("recordDocumentId").ToString(Inv);
            var rec = RecOfFile(doc) ?? throw new Fail("Không tìm thấy tài liệu số có mã " + doc + "!");
            var mine = T("EbookLoan").Where(l => l["Reader"] == rd["ReaderID"] && Active(l)).ToList();
            var loan = mine.FirstOrDefault(l => l["RecordDocumentID"] == doc);
            if (loan == null)
            {
                if (mine.Count >= Cfg.I("MaxEbookLoans")) throw new Fail("Bạn đang mượn tối đa " + Cfg.I("MaxEbookLoans") + " tài liệu số, vui lòng trả bớt trước khi mượn thêm!");
                loan = new Row { ["Reader"] = rd["ReaderID"], ["RecordDocumentID"] = doc, ["From"] = Now(), ["End"] = DateTime.Now.AddDays(Cfg.I("EbookLoanDays")).ToString("yyyy-MM-dd HH:mm:ss", Inv), ["Back"] = "" };
                T("EbookLoan").Add(loan);
            }
            DateTime f = D(loan["From"]), e = D(loan["End"]);
            Func<string, string> p = fmt => f.ToString(fmt, Inv) + e.ToString(fmt, Inv); // ReadingEndDate: ddDD-mmMM-yyYY-HHmmssHHmmss (from/to interleaved)
            return Tab("Download", "FileName,DocKey,ReadingEndDate,RecordDocumentID:i,RecordID:i", new[] { new object[] {
                Files(rec).First(x => x[0] == doc)[1], Md5("DocKey;" + doc + ";" + rd["CardNumber"] + ";" + loan["From"]), p("dd") + "-" + p("MM") + "-" + p("yy") + "-" + p("HHmmss"), doc, rec["ID"] } });
        };
        Rdr["ReturnBook"] = a =>
        {
            var rd = Reader(a.N("readerId")); string doc = a.N("recordDocumentId").ToString(Inv);
            var l = T("EbookLoan").FirstOrDefault(x => x["Reader"] == rd["ReaderID"] && x["RecordDocumentID"] == doc && x["Back"] == "") ?? throw new Fail("Bạn không mượn tài liệu số này!");
            l["Back"] = Now();
            return "OK";
        };

        Rdr["Info_Campus1"] = a => Tab("Campus", "CampusID:i,CampusName,Address", T("Campus").Select(c => new object[] { c["ID"], c["Name"], c["Address"] }));
        Rdr["Info_Inventories1"] = a => Tab("Inventories", "InventoryID:i,InventoryName,CampusName,Location,LoanStatus", T("Inventory").Select(i => new object[] {
            i["ID"], i["Name"], T("Campus").Where(c => c["ID"] == i["Campus"]).Select(c => c["Name"]).FirstOrDefault() ?? "-", i["Location"], i["LoanStatus"] }));

        Rdr["Magazines_GetTypes1"] = a => Tab("MagazineTypes", "MagazineTypeID:i,MagazineTypeName,TotalMagazines:i",
            T("MagazineType").Select(t => new object[] { t["ID"], t["Name"], T("Magazine").Count(m => m["Type"] == t["ID"]) }));
        Rdr["Magazines_GetList1"] = a =>
        {
            int type = a.N("magazineTypeId");
            return Tab("Magazines", "MagazineID:i,MagazineTypeID:i,Title,TotalNumbers:i", T("Magazine").Where(m => type == 0 || m.I("Type") == type)
                .Select(m => new object[] { m["ID"], m["Type"], m["Title"], T("Issue").Count(i => i["Magazine"] == m["ID"]) }));
        };
        Rdr["Magazines_GetYears1"] = a => Tab("MagazineYears", "Year:i,TotalNumbers:i", Issues(a.N("magazineId"), 0)
            .GroupBy(i => D(i["Date"]).Year).Select(g => new object[] { g.Key, g.Count() }));
        Rdr["Magazines_GetNumbers1"] = a => Page(a, "MagazineNumbers", "RowNumber:i,MagazineDailyID:i,MagazineID:i,MagazineNumber,IssueDate,Year:i",
            Issues(a.N("magazineId"), a.N("year")).Select((i, n) => new object[] { n + 1, i["ID"], i["Magazine"], i["Number"], Dv(i["Date"]), D(i["Date"]).Year }), true);
    }

    static IEnumerable<Row> Issues(int mag, int year)
    {
        if (!T("Magazine").Any(m => m.I("ID") == mag)) throw new Fail("Không tìm thấy báo/tạp chí có mã " + mag + "!");
        return T("Issue").Where(i => i.I("Magazine") == mag && (year == 0 || D(i["Date"]).Year == year)).OrderByDescending(i => D(i["Date"])).ToList();
    }

    static DataTable Groups(string kind)
    {
        return Tab("RecordGroups", "RecordGroupID:i,RecordGroupName", new[] { new object[] { 0, "-- Tất cả --" } }
            .Concat(T("Group").Where(g => g["Kind"] == kind).Select(g => new object[] { g["ID"], g["Name"] })));
    }

    static DataTable Invs(string kind)
    {
        var used = new HashSet<string>(T("Record").Where(r => Grp(r)["Kind"] == kind).SelectMany(r => Copies(r).Select(c => c[1])));
        return Tab("Inventories", "InventoryID:i,InventoryName", new[] { new object[] { 0, "-- Tất cả --" } }
            .Concat(T("Inventory").Where(i => used.Contains(i["ID"])).Select(i => new object[] { i["ID"], i["Name"] })));
    }

    // searchWord: "field#word_list#words" terms joined by "#and#"; every word of a term must occur in that field.
    static DataTable Search(Args a, string kind)
    {
        var terms = Regex.Split(a.S("searchWord"), "#and#").Where(t => t.Trim() != "").Select(t =>
        {
            var p = t.Split(new[] { '#' }, 3);
            if (p.Length < 3) throw new Fail("Biểu thức tìm kiếm không hợp lệ: " + t);
            Field(new Row(), p[0]);
            return p;
        }).ToList();
        int grp = a.N("recordGroupId"), inv = a.N("inventoryId"), eb = a.N("searchEbook");
        var q = T("Record").Where(r => Grp(r)["Kind"] == kind && (grp == 0 || r.I("Group") == grp) && (inv == 0 || Copies(r).Any(c => c[1] == inv.ToString(Inv)))
            && (eb != 1 || r["Files"] != "") && terms.All(t => Words(Field(r, t[0]), t[2])));
        var cmp = StringComparer.InvariantCultureIgnoreCase;
        IOrderedEnumerable<Row> o;
        switch (a.S("sort") == "" ? "date_2" : a.S("sort"))
        {
            case "title": o = q.OrderBy(Title, cmp); break;
            case "author": o = q.OrderBy(Author, cmp); break;
            case "date_publication_1": o = q.OrderBy(YearN); break;
            case "date_publication_2": o = q.OrderByDescending(YearN); break;
            case "date_1": o = q.OrderBy(r => r["Date"], StringComparer.Ordinal); break;
            case "date_2": o = q.OrderByDescending(r => r["Date"], StringComparer.Ordinal); break;
            default: throw new Fail("Kiểu sắp xếp không hợp lệ: " + a.S("sort"));
        }
        return Page(a, kind == "B" ? "Books" : "Thesis", BookCols, o.ThenBy(r => r.I("ID")).Select(BookRow));
    }
}
