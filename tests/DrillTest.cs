/*
 * Runs the built SoldaVik program end to end in a pseudo-terminal and checks its screen text. A
 * temporary deck is written, then each step waits for expected output before typing the next keys.
 * WaitFor consumes output up to its match, so the next call starts after it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace SoldaVik.Tests
{
    public class DrillTest
    {
        // Console.ReadKey needs a terminal, so the built program runs under a pseudo-terminal made by script.
        [Fact]
        public void DrillsEveryCardUntilRightThenCongratulates()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "deck.txt"), new[] { "żółw;turtle", "", "pies;dog" });
            string dll = Path.Combine(AppContext.BaseDirectory, "SoldaVik.dll");
            using var program = Process.Start(new ProcessStartInfo("script", $"-qfec \"dotnet '{dll}'\" /dev/null")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            });
            // Kills the whole process tree after 60 seconds, which ends the output stream so a
            // stuck WaitFor throws instead of hanging.
            using var deadline = new Timer(_ => program.Kill(true), null, 60000, Timeout.Infinite);
            var keyboard = program.StandardInput;
            keyboard.AutoFlush = true;
            string WaitFor(params string[] texts)
            {
                var screen = new StringBuilder();
                // Read returns -1 once the output stream ends.
                for (int c; (c = program.StandardOutput.Read()) >= 0;)
                {
                    screen.Append((char)c);
                    foreach (string text in texts)
                        if (screen.ToString().EndsWith(text)) return text;
                }
                throw new Exception($"the screen ended without any of {string.Join(", ", texts)}:\n{screen}");
            }
            string Answer(string question) => question == "żółw" ? "turtle" : "dog";

            WaitFor("Wybierz ścieżkę pliku: ");
            // The path is typed without the .txt extension the deck was written with.
            keyboard.Write(Path.Combine(dir, "deck") + "\n");
            // Either card may come first, so the matched word decides which answer is expected.
            string question = WaitFor("żółw", "pies");
            // An empty answer should mark the card wrong and show its correct answer.
            keyboard.Write("\n");
            WaitFor("ŹLE!");
            WaitFor("Poprawna odpowiedź:");
            WaitFor(Answer(question));
            keyboard.Write(" ");
            // After one miss, two correct answers must come before the congratulation.
            for (int right = 0; right < 2; right++)
            {
                keyboard.Write(Answer(WaitFor("żółw", "pies")) + "\n");
                WaitFor("DOBRZE!");
                keyboard.Write(" ");
            }
            WaitFor("GRATULACJE! KONIEC PRACY NA DZIŚ xd");
            keyboard.Write(" ");
            Assert.True(program.WaitForExit(30000), "the program did not end after the last key");
            Directory.Delete(dir, true);
        }
    }
}
