/*
 * Reads three keys from config text with one regex each; a missing key gives a null string, and
 * ProductId stays 0.
 */
using System.Text.RegularExpressions;

/// <summary>
/// 从 CommonConfig.lua 的文本读出版本号、日志地址和产品号
/// </summary>
public class AppInfo
{
    public string version;
    public string log_url;
    public int ProductId;

    public AppInfo(string config)
    {
        version = Read(config, "version");
        log_url = Read(config, "log_url");
        int.TryParse(Read(config, "ProductId"), out ProductId);
    }

    private static string Read(string config, string key)
    {
        // For example, version = "1.2.3", yields 1.2.3, because the capture stops at a quote, a
        // comma or the end of the line.
        Match match = Regex.Match(config, @"\b" + key + @"\s*=\s*""?([^"",\r\n]*)");
        return match.Success ? match.Groups[1].Value.Trim() : null;
    }
}
