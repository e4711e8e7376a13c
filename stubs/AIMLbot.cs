// Stand-in for the AIMLbot library: only the members that src/Program.cs calls.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace AIMLbot
{
    public class Bot
    {
        public bool isAcceptingUserInput = true;
        private string[] files;
        private List<(Regex, string)> categories = new();

        public void loadSettings()
        {
            files = Directory.GetFiles("aiml", "*.aiml");
        }

        public void loadAIMLFromFiles()
        {
            foreach (string file in files)
            {
                var doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlNode category in doc.GetElementsByTagName("category"))
                {
                    string pattern = category["pattern"].InnerText.Replace("*", ".+");
                    categories.Add((new Regex("^" + pattern + "$", RegexOptions.IgnoreCase), category["template"].InnerText.Trim()));
                }
            }
        }

        public Result Chat(Request request)
        {
            string input = Regex.Replace(request.input, "[^\\w\\s]", "").Trim();
            foreach (var (pattern, template) in categories)
            {
                if (isAcceptingUserInput && pattern.IsMatch(input))
                {
                    // Returns the first matching template's text unprocessed, whereas the real
                    // AIMLbot evaluates template tags such as srai and star.
                    return new Result { Output = template };
                }
            }
            return new Result();
        }
    }

    public record User(string id, Bot bot);

    public record Request(string input, User user, Bot bot);

    public class Result
    {
        public string Output = "";
    }
}
