/*
 * Appends text lines to a log file whose location is worked out again on every logged message. If
 * the file at logFilePath cannot be created, the log falls back to a folder under the APPDATA user
 * area, with a majorVersion subfolder added. userAreaDir and fileName are then rewritten from the
 * chosen file. All of this state is static and shared by every caller. File and formatting errors
 * are swallowed, so logging never throws.
 */
using System;
using IKVM.Attributes;

using java.lang;
using java.io;
using java.util;

public class RALVOVOLogger : System.Object
{
    /// <summary>
    /// Starting folder for the fallback path; SetUserAreaDir later replaces it with the parent
    /// folder of whichever log file is in use.
    /// </summary>
    private static string userAreaDir = System.Environment.GetEnvironmentVariable("APPDATA") + "\\Adobe\\FrameMaker"; // default path
    [Signature("Ljava/util/Stack<Ljava/util/Date;>;")]
    public static Stack dateStack = new Stack();
    /// <summary>
    /// When false, WriteStringToLog(message, nodePath, end) returns at once. The
    /// WriteStackToLog(string) overload does not check this flag.
    /// </summary>
    public static bool m_enableLogging = true;
    private static string fileName = "selriliaj.log";
    public static string logFilePath = "";
    public static string majorVersion = "16";

    public static void WriteStackToLog(System.Exception t)
    {
        RALVOVOLogger.WriteStackToLog(t, "");

    }

    public static void SetLogFilePath(string logFilepath)
    {
        logFilePath = logFilepath;

    }

    public static void WriteStringToLog(string message)
    {
        RALVOVOLogger.WriteStringToLog(message, "", false);

    }

    /// <summary>
    /// If logFilePath exists or can be created, it is kept. If creation throws, for example with
    /// logFilePath still empty, the log moves to userAreaDir plus a majorVersion subfolder, with
    /// the default file name. The fallback file is not created here; writeStringToFile creates it
    /// on the first write.
    /// </summary>
    private static void SetUserAreaDir()
    {
        java.io.File fileObject = new java.io.File(RALVOVOLogger.logFilePath);

        if (!fileObject.exists())
        {
            try
            {
                fileObject.createNewFile();
            }
            catch (System.Exception t)
            {
                // Prevents the subfolder being added twice when the fallback runs again, since
                // userAreaDir already ends with majorVersion after the first fallback.
                if (!RALVOVOLogger.IsSetMajorVersionDirectory())
                {
                    RALVOVOLogger.userAreaDir = RALVOVOLogger.userAreaDir + "\\" + RALVOVOLogger.majorVersion;
                }
                fileObject = new java.io.File(RALVOVOLogger.userAreaDir);
                // mkdirs also creates missing parent folders.
                if (!fileObject.exists())
                {
                    try
                    {
                        // This is only required for selriliaj.log file
                        fileObject.mkdirs();
                    }
                    catch (System.Exception ex)
                    {
                    }
                }

                // Once this is reassigned, later calls find this path, so they only take the
                // fallback again if this file cannot be created either.
                RALVOVOLogger.logFilePath = RALVOVOLogger.userAreaDir + "\\" + RALVOVOLogger.fileName;
                fileObject = new java.io.File(RALVOVOLogger.logFilePath);
            }
        }

        // Runs on both paths, so userAreaDir always ends up as the parent of the log file actually
        // used.
        RALVOVOLogger.userAreaDir = fileObject.getAbsoluteFile().getParent();
        RALVOVOLogger.fileName = fileObject.getName();
    }

    /// <summary>
    /// Creates the file if it is missing and then appends data exactly as given, adding no newline.
    /// Any I/O failure silently drops the text.
    /// </summary>
    public static void writeStringToFile(string fName, string data)
    {
        try
        {
            java.io.File fileObj = new java.io.File(fName);

            if (!fileObj.exists())
            {
                fileObj.createNewFile();
            }
            // The true argument opens the file in append mode, so earlier log content is kept.
            java.io.FileWriter fw = new java.io.FileWriter(fileObj.getAbsoluteFile(), true);
            java.io.BufferedWriter bw = new java.io.BufferedWriter(fw);
            bw.write(data);
            bw.close();
            fw.close();
        }
        catch (System.Exception t)
        {
        }
    }

    private static bool IsSetMajorVersionDirectory()
    {
        return RALVOVOLogger.userAreaDir.EndsWith(RALVOVOLogger.majorVersion);
    }

    public static void WriteStackToLog(System.Exception t, string nodePath)
    {
        string stackTrace = RALVOVOLogger.getStackTrace(t);
        RALVOVOLogger.WriteStringToLog(stackTrace, nodePath);

    }

    /// <summary>
    /// Prints the Java-style stack trace of t into an in-memory writer and returns it as text.
    /// </summary>
    private static string getStackTrace(System.Exception t)
    {
        java.io.StringWriter stackTrace = new java.io.StringWriter();
        java.lang.Throwable.instancehelper_printStackTrace(t, new java.io.PrintWriter(stackTrace));
        return stackTrace.toString();
    }

    public static void WriteStringToLog(string message, string nodePath)
    {
        RALVOVOLogger.WriteStringToLog(message, nodePath, false);

    }

    /// <summary>
    /// end is not read here. With nodePath "a/b" and message "m", the appended text is " [a/b]m"
    /// followed by a newline; with an empty nodePath it is just "m" and a newline.
    /// </summary>
    public static void WriteStringToLog(string message, string nodePath, bool end)
    {
        if (!RALVOVOLogger.m_enableLogging) { return; }

        try
        {
            RALVOVOLogger.SetUserAreaDir();
            string s = "";
            if (!java.lang.String.instancehelper_isEmpty(nodePath))
            {
                s = new java.lang.StringBuilder(" [").append(nodePath).append("]").toString();
            }
            RALVOVOLogger.writeStringToFile(RALVOVOLogger.logFilePath, new java.lang.StringBuilder(java.lang.String.valueOf(s)).append(message).append("\n").toString());
        }
        catch (System.Exception t)
        {
        }
    }

    public RALVOVOLogger()
    {
    }

    public static void ClearLogStack()
    {
        RALVOVOLogger.dateStack.clear();
    }

    /// <summary>
    /// Skips the enable flag, the path resolution and the newline, writing message straight to the
    /// current logFilePath.
    /// </summary>
    public static void WriteStackToLog(string message)
    {
        RALVOVOLogger.writeStringToFile(RALVOVOLogger.logFilePath, message);
    }

    public static void WriteStringToLog(string message, bool end)
    {
        RALVOVOLogger.WriteStringToLog(message, "", end);
    }
}
