/*
 * Runs a console quiz from a file of question and answer pairs, stored in parallel arrays sharing
 * one index. Questions are drawn at random until each has been answered correctly once, and a
 * wrong answer shows both answers and keeps that question in play.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace SoldaVik
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Wybierz ścieżkę pliku: ");
            string path = Console.ReadLine();
            Console.Clear();
            // ".txt" is always appended, so the user types the path without extension; each line
            // must be "question;answer", and lines with no ';' (blank ones too) are skipped.
            List<string> lines = File.ReadAllLines(path + ".txt").Where(x => x.Contains(';')).ToList();
            // z ends up equal to lines.Count and sizes the three parallel arrays.
            int z = 0;
            foreach(string x in lines)
            {
                z++;
            }

            string[] frazy = new string[z];
            string[] odp = new string[z];
            bool[] solved = new bool[z];
            int j = 0;
            foreach (string x in lines)
            {
                // Text after a second ';' is ignored.
                string[] y = x.Split(';');
                frazy[j] = y[0];
                odp[j] = y[1];
                solved[j] = false;
                j++;
            }
            int i = 0;
            Random rdm = new Random();
            // i counts correctly answered questions, so with no valid lines z is 0 and the quiz
            // never starts.
            while(i<z)
            {
                // Next excludes its upper bound, so a is 0 to z-1; picks of solved questions print
                // nothing and are simply redrawn.
                int a = rdm.Next(0, z);
                if (solved[a] == false)
                {
                    Console.WriteLine(frazy[a]);
                    string answer = Console.ReadLine();
                    Console.Clear();
                    // The comparison is exact and case-sensitive with no trimming, so "Paris "
                    // does not match "Paris".
                    if (answer == odp[a])
                    {
                        // The solved check above ensures each question raises i at most once.
                        i++;
                        solved[a] = true;
                        Console.WriteLine("DOBRZE!");
                        Console.ReadKey();
                        Console.Clear();
                    }
                    else
                    {
                        Console.WriteLine("ŹLE!");
                        Console.WriteLine("Twoja odpowiedź:");
                        Console.WriteLine(answer);
                        Console.WriteLine("Poprawna odpowiedź:");
                        Console.WriteLine(odp[a]);
                        Console.ReadKey();
                        Console.Clear();
                    }
                }
            }
            Console.Clear();
            Console.WriteLine("GRATULACJE! KONIEC PRACY NA DZIŚ xd");
            Console.ReadKey();
        }
    }
}
