/*
 * Static helpers used by other classes: date and time strings in the current culture, fixed-width
 * timestamps and level prefixes for log lines, and removal of old .log files. They also cover
 * string-to-double and string-splitting helpers, 3D vector normalisation, checks and clamping that
 * keep doubles usable as chart values, and step-wise growth of List capacities. The methods keep
 * no state of their own; they only read values from Constants and report capacity errors through
 * Loggers.
 */
using System;
using System.IO;

namespace GoHMI
{
    public class ToolFunc
    {
        #region Chart Value Constants

        /// <summary>
        /// Dividing decimal's limits by SCALE_FACTOR gives about ±7.92e19, the range into which
        /// GetSafeChartDoubleValue clamps values.
        /// </summary>
        static private readonly double SCALE_FACTOR = 1.0e9;
        static private readonly double MIN_CHART_VALUE = Convert.ToDouble(Decimal.MinValue) / SCALE_FACTOR;
        static private readonly double MAX_CHART_VALUE = Convert.ToDouble(Decimal.MaxValue) / SCALE_FACTOR;

        #endregion
        #region DateTime

        /// <summary>
        /// Returns the date in the current culture's short date pattern "d"; on an exception the
        /// exception text is returned instead, so callers always get a string.
        /// </summary>
        static public string GetCurrentDateString()
        {
            string result = "";
            try
            {
                DateTime currentTime = DateTime.Now;
                result += currentTime.ToString("d", System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (Exception excp)
            {
                result = "Exception: " + excp.ToString();
            }
            return (result);
        }
        /// <summary>
        /// Same as GetCurrentDateString, but with the long time pattern "T".
        /// </summary>
        static public string GetCurrentTimeString()
        {
            string result = "";
            try
            {
                DateTime currentTime = DateTime.Now;
                result += currentTime.ToString("T", System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (Exception excp)
            {
                result = "Exception: " + excp.ToString();
            }
            return (result);
        }
        /// <summary>
        /// Builds the current culture's default date-time text, appends the milliseconds padded to
        /// three digits (7 ms gives ".007") and pads with spaces to 30 characters; text that is
        /// already longer is not shortened.
        /// </summary>
        static public string GetCurrentDateTimeString()
        {
            string result = "";
            try
            {
                DateTime currentTime = DateTime.Now;
                result += currentTime.ToString();

                string milliseconds = currentTime.Millisecond.ToString();
                while (milliseconds.Length < 3)
                    milliseconds = "0" + milliseconds;

                result += "." + milliseconds;

                while (result.Length < 30)
                    result += " ";

                return (result);
            }
            catch (Exception excp)
            {
                result = "Exception: " + excp.ToString();
                return (result);
            }
        }
        /// <summary>
        /// Same formatting as GetCurrentDateTimeString, applied to the given value instead of the
        /// current time.
        /// </summary>
        static public string DateTimeToString(DateTime dateTime)
        {
            string result = "";
            try
            {
                result += dateTime.ToString();

                string milliseconds = dateTime.Millisecond.ToString();
                while (milliseconds.Length < 3)
                    milliseconds = "0" + milliseconds;

                result += "." + milliseconds;

                while (result.Length < 30)
                    result += " ";

                return (result);
            }
            catch (Exception excp)
            {
                result = "Exception: " + excp.ToString();
                return (result);
            }
        }
        #endregion

        /// <summary>
        /// Each known label is 13 characters long and is padded to 16; a level not listed here
        /// yields 16 spaces.
        /// </summary>
        static public string GetMessageTypeString(Types.LogLevel eLogLevel)
        {
            string result = "";
            try
            {
                if (eLogLevel == Types.LogLevel.Debug)
                    result = "Debug:       ";
                else if (eLogLevel == Types.LogLevel.Message)
                    result = "Message:     ";
                else if (eLogLevel == Types.LogLevel.Warning)
                    result = "Warning:     ";
                else if (eLogLevel == Types.LogLevel.Error)
                    result = "!!!Error!!!: ";


                while (result.Length < 16)
                    result += " ";

                return (result);
            }
            catch (Exception excp)
            {
                result = "Exception: " + excp.ToString();
                return (result);
            }
        }
        /// <summary>
        /// Deletes *.log files in the top level of stDirectory whose last write is more than
        /// iDaysOld days old; any value below 1 deletes nothing.
        /// </summary>
        static public void ClearDirectory_Ext_Log(string stDirectory, int iDaysOld)
        {
            if (iDaysOld < 1)
                return;

            // Created outside the try, so a null or empty path throws to the caller.
            DirectoryInfo di = new DirectoryInfo(stDirectory);

            try
            {
                var enumerator = di.EnumerateFiles("*.log", SearchOption.TopDirectoryOnly);
                foreach (FileInfo fi in enumerator)
                {
                    try
                    {
                        // The cutoff is recomputed for each file from the current time; with
                        // iDaysOld 7, a file last written 8 days ago is deleted and one written 6
                        // days ago is kept.
                        DateTime deleteTime = DateTime.Now;
                        deleteTime = deleteTime.AddDays(-(iDaysOld));

                        // Only UnauthorizedAccessException is skipped per file; any other
                        // exception, such as an IOException, leaves the loop, and the outer catch
                        // ends the whole sweep without a message.
                        if (fi.LastWriteTime < deleteTime)
                            File.Delete(fi.FullName);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        //e.g. A log file being written to.
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        static public bool StringToDouble(string input, out double output)
        {
            output = 0.0;

            bool success = false;
            try
            {
                output = Convert.ToDouble(input);
                success = true;
            }
            catch (Exception)
            {
            }
            return (success);
        }
        /// <summary>
        /// Compares the squared length with EpsilonSquared, so the check needs no square root.
        /// Vectors shorter than 1e-10 or with a NaN component are left unchanged and return false.
        /// Example: (3, 4, 0) has squared length 25 and length 5, and becomes (0.6, 0.8, 0).
        /// </summary>
        static public bool NormalizeVector(ref double X, ref double Y, ref double Z)
        {
            if (Double.IsNaN(X) || Double.IsNaN(Y) || Double.IsNaN(Z)) return (false);

            var length = X * X + Y * Y + Z * Z;

            if (length < Constants.EpsilonSquared)
                return (false);

            length = Math.Sqrt(length);

            X = X / length;
            Y = Y / length;
            Z = Z / length;

            return (true);
        }
        /// <summary>
        /// Same as the other overload, but Length returns the length used; it stays NaN for NaN
        /// input and holds the squared length, not the length, when the vector is too short.
        /// </summary>
        static public bool NormalizeVector(ref double X, ref double Y, ref double Z, out double Length)
        {
            Length = Double.NaN;

            if (Double.IsNaN(X) || Double.IsNaN(Y) || Double.IsNaN(Z)) return (false);

            Length = X * X + Y * Y + Z * Z;

            if (Length < Constants.EpsilonSquared)
                return (false);

            Length = Math.Sqrt(Length);

            X = X / Length;
            Y = Y / Length;
            Z = Z / Length;

            return (true);
        }
        /// <summary>
        /// Splits on separator and drops empty pieces, so "a,,b," with ',' gives ["a", "b"]. The
        /// result is always true; when input is null the exception is caught and outlist is null,
        /// so callers have to test outlist.
        /// </summary>
        static public bool SplitString(string input, char separator, out System.Collections.Generic.List<string> outlist)
        {
            bool success = true;

            outlist = null;
            try
            {
                outlist = new System.Collections.Generic.List<string>();
                string str = "";

                for (int ix = 0; ix < input.Length; ix++)
                {
                    char ch = input[ix];

                    if (ch == separator)
                    {
                        if (str.Length > 0)
                        {
                            outlist.Add(str);
                            str = "";
                        }
                    }
                    else
                        str += ch.ToString();
                }
                // Is there still a remainder (final character string not ending with the separator?
                if (str.Length > 0)
                    outlist.Add(str);
            }
            catch
            {
                outlist = null;
            }
            return (success);
        }

        #region List<double>

        /// <summary>
        /// Rejects NaN, either infinity, exactly Double.MaxValue or MinValue, and values inside the
        /// narrow negative band tested below; every other value is accepted.
        /// </summary>
        static public bool DoubleIsValid(double Value)
        {
            if (Double.IsNaN(Value)) return (false);

            if (Double.IsInfinity(Value)) return (false);

            if (Value == Double.MaxValue) return (false);

            if (Value == Double.MinValue) return (false);
            // -9.223372036854E+12 decimal.MinValue / 10^9
            if (Value < -9.223372036854E+12 && Value > -9.223372036855E+12) return (false);

            return (true);
        }

        /// <summary>
        /// Maps any double to a finite value within ±MAX_CHART_VALUE. NaN becomes 0, both positive
        /// and negative infinity become MAX_CHART_VALUE, and finite values outside the range are
        /// clamped, e.g. 1e25 becomes about 7.92e19 and -1e25 about -7.92e19.
        /// </summary>
        static public double GetSafeChartDoubleValue(double Value)
        {
            if (Double.IsNaN(Value)) return (0.0);

            if (Double.IsInfinity(Value)) return (MAX_CHART_VALUE);

            if (Value == Double.MaxValue) return (MAX_CHART_VALUE);

            if (Value == Double.MinValue) return (MIN_CHART_VALUE);

            double result;
            if (Value < MIN_CHART_VALUE)
                result = MIN_CHART_VALUE;
            else if (Value > MAX_CHART_VALUE)
                result = MAX_CHART_VALUE;
            else
                result = Value;

            return (result);
        }

        /// <summary>
        /// Grows the capacity of values in fixed steps of Max_List_Capacity_Increase before
        /// NewCount items are added. With no cap (MaxCapacity below 1), capacity grows by one step
        /// whenever Count + NewCount would exceed it. One step is always enough there, because
        /// NewCount is limited to one step and Capacity is at least Count.
        /// </summary>
        static public void CheckListCapacity_Double(ref System.Collections.Generic.List<double> values, int NewCount, int MaxCapacity)
        {
            if (values == null) return;

            // Without a cap, lists still below one step are left to List's own growth.
            if (values.Count < Constants.Max_List_Capacity_Increase && MaxCapacity < 1) return;

            // A NewCount above one step throws before anything changes, since a single step could
            // then be too small.
            if (NewCount > Constants.Max_List_Capacity_Increase) throw new Exception("CheckListCapacity_Double NewCount is too large.");

            try
            {
                if (MaxCapacity < 1)
                {
                    if (values.Count + NewCount > values.Capacity)
                    {
                        values.Capacity += Constants.Max_List_Capacity_Increase;
                    }
                }
                else
                {
                    // With a cap, the step is replaced by MaxCapacity itself once a full step
                    // would pass it; e.g. Count 150000, Capacity 160000, NewCount 20000 and
                    // MaxCapacity 200000 give Capacity 200000, which may be less than Count +
                    // NewCount.
                    if (values.Count + NewCount > values.Capacity)
                    {
                        // The new capacity is still larger than the data count
                        if (values.Count + Constants.Max_List_Capacity_Increase > MaxCapacity)
                        {
                            // If MaxCapacity is below Count, this assignment throws, and the catch
                            // below logs and rethrows.
                            values.Capacity = MaxCapacity;
                        }
                        else
                        {
                            values.Capacity += Constants.Max_List_Capacity_Increase;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure, including running out of memory for the larger buffer, is logged
                // and rethrown wrapped, with the original as InnerException.
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "CheckListCapacity_Double: Exception: " + err.Message + " || " + err.ToString());
                throw new Exception("CheckListCapacity_Double", err);
            }
        }
        /// <summary>
        /// Same steps and limits as CheckListCapacity_Double, for int lists.
        /// </summary>
        static public void CheckListCapacity_Int32(ref System.Collections.Generic.List<int> values, int NewCount, int MaxCapacity)
        {
            if (values == null) return;

            if (values.Count < Constants.Max_List_Capacity_Increase && MaxCapacity < 1) return;

            if (NewCount > Constants.Max_List_Capacity_Increase) throw new Exception("CheckListCapacity_Int32 NewCount is too large.");

            try
            {
                if (MaxCapacity < 1)
                {
                    if (values.Count + NewCount > values.Capacity)
                    {
                        values.Capacity += Constants.Max_List_Capacity_Increase;
                    }
                }
                else
                {
                    if (values.Count + NewCount > values.Capacity)
                    {
                        // The new capacity is still larger than the data count
                        if (values.Count + Constants.Max_List_Capacity_Increase > MaxCapacity)
                        {
                            values.Capacity = MaxCapacity;
                        }
                        else
                        {
                            values.Capacity += Constants.Max_List_Capacity_Increase;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "CheckListCapacity_Int32: Exception: " + err.Message + " || " + err.ToString());
                throw new Exception("CheckListCapacity_Int32", err);
            }
        }
        /// <summary>
        /// Same steps and limits as CheckListCapacity_Double, for Int64 lists.
        /// </summary>
        static public void CheckListCapacity_Int64(ref System.Collections.Generic.List<Int64> values, int NewCount, int MaxCapacity)
        {
            if (values == null) return;

            if (values.Count < Constants.Max_List_Capacity_Increase && MaxCapacity < 1) return;

            if (NewCount > Constants.Max_List_Capacity_Increase) throw new Exception("CheckListCapacity_Int64 NewCount is too large.");

            try
            {
                if (MaxCapacity < 1)
                {
                    if (values.Count + NewCount > values.Capacity)
                    {
                        values.Capacity += Constants.Max_List_Capacity_Increase;
                    }
                }
                else
                {
                    if (values.Count + NewCount > values.Capacity)
                    {
                        // The new capacity is still larger than the data count
                        if (values.Count + Constants.Max_List_Capacity_Increase > MaxCapacity)
                        {
                            values.Capacity = MaxCapacity;
                        }
                        else
                        {
                            values.Capacity += Constants.Max_List_Capacity_Increase;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "CheckListCapacity_Int64: Exception: " + err.Message + " || " + err.ToString());
                throw new Exception("CheckListCapacity_Int64", err);
            }
        }
        #endregion
    }
}
