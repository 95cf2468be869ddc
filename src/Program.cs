/*
 * A console split timer that reads split names from split.spl, starts a stopwatch on the first
 * Enter and records a split on each later Enter. Each split is shown on screen and its time is
 * appended to split.csv. A final Enter stops the watch and prints the total.
 */
using System;
using System.IO;

namespace SPLITTIMER{
    class Program{
        public static string path_split = "split.spl";
        public static string path_time = "time.spl";
        public static System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// This opens at class load, so split.spl must exist before Main runs.
        /// </summary>
        public static System.IO.StreamReader sr_split = new System.IO.StreamReader(path_split);
        public static System.IO.StreamReader sr_time = File.Exists(path_time) ? new System.IO.StreamReader(path_time) : null;
        public static void Timer(){
            String spl = sr_split.ReadToEnd();
            string[] split_names = spl.Split(new char[]{';'});
            int sp = 1;
            // With "Start;A;B;" the split yields four entries, the last one empty, so last_split
            // is 2 and only A and B are used as split names.
            int last_split = split_names.Length-2;

            String s = Console.ReadLine();
            Console.Write(split_names[0]);
            sr_time?.Close();
            sr_split.Close();

            if(s!=null){
                sw.Start();
            }
            while(true){
                if(File.Exists(path_split)){
                    String s1 = Console.ReadLine();
                    // The line is read before this check, so after the last split one more Enter
                    // ends the run.
                    if(sp > last_split){
                        sw.Stop();
                        Console.ForegroundColor = ConsoleColor.Yellow;
                        Console.WriteLine("Ending GG！#"+sw.Elapsed.ToString(@"mm\:ss\.ff"));
                        break;
                    }

                    // Only an empty line records a split, and any other input is ignored.
                    if(s1==""){
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.Write(split_names[sp]+" : "+sw.Elapsed.ToString(@"mm\:ss\.ff"));
                        using (var writer = new StreamWriter("split.csv", true, System.Text.Encoding.UTF8))
                        {
                            // Append mode adds one line per split, using a colon before the
                            // hundredths.
                            writer.WriteLine(sw.Elapsed.ToString(@"mm\:ss\:ff")+",");
                        }
                        sp++;
                    }
                }
            }
            Console.ForegroundColor = ConsoleColor.White;
        }
        public static void Main(){
            Console.WriteLine("StopWatch V0.0.1");
            Console.WriteLine("Enterでスタート");
            Timer();
        }
    }
}
