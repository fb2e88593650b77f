/*
 * Appends debug text to a file: either a raw message, or a label followed by a line of name =
 * value pairs.
 */
using System;
using System.IO;
using System.Text;
using NorreTro.Interface;

namespace NorreTro.ClassLib
{
  public class DebugLogging : IDebugLogging
  {
    public void DebugLogFile(string labelMessage, string[] argName, double[] argValue, string fullOutFileName)
    {
      File.AppendAllText(fullOutFileName, labelMessage);

      // argValue must hold at least as many entries as argName; values are written with up to five
      // decimals.
      int count = argName.Length;
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < count; ++i)
      {
        sb.Append(argName[i]);
        sb.Append(" = ");
        sb.Append(argValue[i].ToString("0.#####"));

        if (i < count - 1)
        {
          sb.Append(" , ");
        }
      }
      sb.Append(Environment.NewLine);

      File.AppendAllText(fullOutFileName, sb.ToString());
    }

    public void DebugLogFile(string message, string fullOutFileName)
    {
      File.AppendAllText(fullOutFileName, message);
    }
  }
}
