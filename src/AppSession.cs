using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obsalin;

/// <summary>
/// Container utama data satu sesi.
/// </summary>
public class AppSession
{
    /// <summary>Kode unik session</summary>
    public string Code { get; set; }

    /// <summary>Nama session</summary>
    public string Name { get; set; }

    /// <summary>Proses terakhir yang dijalankan</summary>
    public string LastProcess { get; set; }

    /// <summary>Keyword pencarian</summary>
    public string SearchKeyword { get; set; }

    /// <summary>Category session</summary>
    public string Category { get; set; }

    /// <summary>Limit jumlah target yang diambil per session (default 10)</summary>
    public int TargetLimit { get; set; }

    /// <summary>Flag debug</summary>
    public bool IsDebug { get; set; }

    /// <summary>Flag loading image saat browsing</summary>
    public bool IsLoadImage { get; set; }

    /// <summary>Halaman terakhir (default 1)</summary>
    public int Page { get; set; }

    /// <summary>Posisi scroll terakhir (default 1)</summary>
    public int ScrollKe { get; set; }

    /// <summary>Flag menandai session sedang diproses</summary>
    public bool IsProcessing { get; set; }

    /// <summary>Flag scroll berhenti</summary>
    public bool IsStopScroll { get; set; }

    /// <summary>Setting session</summary>
    public AppSettings Cfg { get; set; }

    /// <summary>Daftar target</summary>
    public List<LeadTarget> Targets { get; set; }

    /// <summary>Lead hasil ekstraksi</summary>
    public List<Lead> Results { get; set; }

    /// <summary>Log sesi</summary>
    public List<Log> Logs { get; set; }

    /// <summary>List ID</summary>
    public List<string> ListIds { get; set; }

    public List<string> ListIdsStr { get; set; }

    /// <summary>Jumlah Insert</summary>
    public int JmlInsert { get; set; }

    /// <summary>Jumlah Update</summary>
    public int JmlUpdate { get; set; }

    /// <summary>Jumlah yang diignored</summary>
    public int JmlIgnored { get; set; }

    /// <summary>Tanggal data terakhir diperbarui</summary>
    public DateTime LastUpdate { get; set; }

    /// <summary>
    /// Every list starts empty rather than null, and paging and scrolling start at 1, not 0. Code
    /// and name are stored without any check.
    /// </summary>
    public AppSession(string code, string name, AppSettings cfg)
    {
        Code = code;
        Name = name;
        LastProcess = "";
        SearchKeyword = "";
        Category = "";
        TargetLimit = 10;
        IsDebug = false;
        IsLoadImage = false;
        Page = 1;
        ScrollKe = 1;
        IsProcessing = false;
        IsStopScroll = false;
        Cfg = cfg;
        Targets = new();
        Results = new();
        Logs = new();
        ListIds = new();
        ListIdsStr = new();
        JmlInsert = 0;
        JmlUpdate = 0;
        JmlIgnored = 0;
        // The time is kept in UTC, so compare it only with other UTC values.
        LastUpdate = DateTime.UtcNow;
    }

    /// <summary>
    /// Mengganti daftar hasil dan log, lalu memperbarui <see cref="LastUpdate"/>.
    /// </summary>
    public void SetData(List<Lead> results, List<Log> logs)
    {
        // The given lists are stored as they are, and a null argument leaves that list null. The
        // counters and targets are left unchanged.
        Results = results;
        Logs = logs;
        LastUpdate = DateTime.UtcNow;
    }
}
