/*
 * Bridges an AIML chatbot to a local WebSocket: loads the bot's settings and AIML files, prints
 * its reply to a fixed greeting, then answers each incoming message through the same user and
 * sends the output back prefixed "aiml:".
 */
using System;
using WebSocketSharp;
using AIMLbot;

namespace Websocket_AIML
{
    class Program
    {
        static void Main(string[] args)
        {
            using (var ws = new WebSocket("ws://localhost:1338/AimlwebSocket"))
            {
                string input = "hi";
                AIMLbot.Bot myBot = new AIMLbot.Bot();
                myBot.loadSettings();
                AIMLbot.User myUser = new AIMLbot.User("consoleUser", myBot);
                myBot.isAcceptingUserInput = false;
                myBot.loadAIMLFromFiles();
                myBot.isAcceptingUserInput = true;
                Console.Write("You: ");
                Request r = new Request(input, myUser, myBot);
                Result res = myBot.Chat(r);

                Console.WriteLine("Bot: " + res.Output);
                // Subscribed before Connect so a message arriving right after connecting is not
                // missed.
                ws.OnMessage += (sender, e) =>
                {
                    input = e.Data;
                    Console.WriteLine("Processing IDE says: " + e.Data);
                    r = new Request(input, myUser, myBot);
                    res = myBot.Chat(r);
                    ws.Send("aiml:"+res.Output);
                };
                ws.Connect();
                // Blocks until a key is pressed; leaving the using block then disposes the socket.
                Console.ReadKey(true);
            }
        }
    }
}
