/*
 * Fetches an SVG file over HTTP and rewraps its contents as a symbol element with the given id and
 * view box. The XML declaration and the svg tags are stripped by regular expressions, and the
 * remaining markup is trimmed and placed between the symbol tags. The view box numbers are
 * integers, so the attribute text does not depend on culture.
 */
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;


namespace BattelstarDistenyUI.Models
{
    public class SymbolService 
    {
        private readonly HttpClient _httpClient;

        public SymbolService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<string> LoadAsync(string filePath, string symbolId, Rectangle viewBox)
        {
            var sb = new StringBuilder();
            sb.Append($"<symbol id=\"{symbolId}\" viewBox=\"{viewBox.X} {viewBox.Y} {viewBox.Width} {viewBox.Height}\">");

            var response = await _httpClient.GetAsync(filePath);
            var fileContent = await response.Content.ReadAsStringAsync();

            fileContent = Regex.Replace(fileContent, @"<\?xml.*?\?>", string.Empty, RegexOptions.Singleline);
            // Removes every opening svg tag together with its attributes, each match ending at the
            // first closing bracket. Singleline lets a tag span several lines.
            fileContent = Regex.Replace(fileContent, @"<svg.*?>", string.Empty, RegexOptions.Singleline);
            fileContent = Regex.Replace(fileContent, @"</svg>", string.Empty, RegexOptions.Singleline);
            fileContent = fileContent.Trim();
            sb.Append(fileContent);

            sb.Append("</symbol>");

            return sb.ToString();
        }
    }
}
