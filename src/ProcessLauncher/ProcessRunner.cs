/*
 * Runs one external program hidden, with standard output and error redirected, and returns that
 * output as strings. The static members act on one shared instance that Start creates; until then
 * RestartWithArguments does nothing and the readers throw. Reading uses ReadToEnd, so it blocks
 * until the child closes the stream.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ProcessLauncher
{
    class ProcessRunner
    {
        private Process mProcess;
        private ProcessStartInfo mStartInfo;
        private static ProcessRunner mInstance=null;
        public ProcessRunner(string FileName, string Args)
        {
            mProcess = null;
            mStartInfo = null;
            if (!File.Exists(FileName))
                throw new Exception("File does not exist: " + FileName);
            mStartInfo = new ProcessStartInfo(FileName);
            mStartInfo.WorkingDirectory=Path.GetDirectoryName(FileName);
            mStartInfo.Arguments = Type.GetType("Mono.Runtime") == null ? Args : Args.Replace("\\", "\\\\");   // Mono parses \ in arguments as an escape, Windows passes it as is
            mStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            mStartInfo.CreateNoWindow = true;
            mStartInfo.RedirectStandardError = true;
            mStartInfo.RedirectStandardOutput = true;
            mStartInfo.UseShellExecute = false;
            mProcess = new Process();
            mProcess.StartInfo = mStartInfo;
        }
        /// <summary>
        /// Closes the Process handle when the runner is collected, including a runner that Start
        /// has replaced.
        /// </summary>
        ~ProcessRunner()
        {
            if (mProcess != null)
                mProcess.Close();
            mProcess = null;
        }
        /// <summary>
        /// Sets the variable in this process and in the child's start info; a null value removes it
        /// from the child's environment.
        /// </summary>
        public void SetEnvironmentVariable(string key,string Value)
        {
            Environment.SetEnvironmentVariable(key,Value);
            if (Value == null)
                mStartInfo.EnvironmentVariables.Remove(key);
            else
                mStartInfo.EnvironmentVariables[key] = Value;
        }

        /// <summary>
        /// Before Start the variable only goes into this process's environment, from which a new
        /// start info takes its initial variables.
        /// </summary>
        public static void SetVariable(string key, string Value)
        {
            if (mInstance != null)
                mInstance.SetEnvironmentVariable(key, Value);
            else
                Environment.SetEnvironmentVariable(key, Value);
        }
        public static void Start(string FileName, string Args)
        {
            if (mInstance != null)
            {
                mInstance = null;
            }
            mInstance = new ProcessRunner(FileName, Args);
            mInstance.StartProcess();
        }
        /// <summary>
        /// Reuses the same Process object with the new arguments, which do not get the
        /// constructor's backslash doubling under Mono.
        /// </summary>
        public static void RestartWithArguments(string Args)
        {
            if (mInstance != null)
            {
                mInstance.SetArguments(Args.ToString());
                mInstance.StartProcess();
            }
        }
       
        public static string GetErrorOutput()
        {
            return mInstance.ReadErrorOutput();
        }
        public static string GetStandardOutput()
        {
            return mInstance.ReadStandardOutput();
        }
        /// <summary>
        /// Identical to GetErrorOutput, so it consumes the error stream rather than leaving it to
        /// be read again.
        /// </summary>
        public static string PeekErrorOutput()
        {
            return GetErrorOutput();
        }

        public void SetArguments(string Args)
        {
            mStartInfo.Arguments = Args;
        }
        public void StartProcess()
        {
            mProcess.Start();
        }
         public string ReadErrorOutput()
        {
            return mProcess.StandardError.ReadToEnd();
                        
        }
        public string ReadStandardOutput()
        {
            return mProcess.StandardOutput.ReadToEnd();
        }

        
    }
}
