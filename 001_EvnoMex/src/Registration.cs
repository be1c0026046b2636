/*
 * Checks license codes that tie a tool to a machine's network adapter and an expiry day. The
 * constructor splits a comma-separated tool list, looks up a numeric ID for each tool, reads the
 * adapter address and evaluates sponsorship. GetAuthorizationLongCode builds a code by
 * interleaving the tool ID with an inverted day count, digit by digit, and adding the reversed
 * adapter address read as hexadecimal. VerifyCodeEntered and CheckCodeEntered undo those steps for
 * AuthorizationCodeEntered and compare the result with ToolId and today's day count, while
 * VerifyCodeInFile feeds lines from each tool's code file through VerifyCodeEntered, so FilePath
 * must be filled in first. The verification methods log to sDebugMessages and update
 * OkFullFunctionality.
 */
using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace EvnoMex
{
    public class Registration
    {
        /// <summary>
        /// Physical address of the adapter chosen by GetMacAddress, as returned with no separators;
        /// the constructor swaps in a fixed fallback when it is blank, and it is read as
        /// hexadecimal when codes are built or checked.
        /// </summary>
        public string MacAddress;
        /// <summary>
        /// One ID per entry of ToolName, at the same index; 0 for empty or unknown names. A
        /// negative entry marks the tool as sponsored in checkSponsored, and code checks compare
        /// against the absolute value.
        /// </summary>
        public Int64[] ToolId;
        public String AuthorizationCodeEntered;
        /// <summary>
        /// Numeric form of the last code checked: the merged tool-and-day value plus the reversed
        /// address read as a hexadecimal number.
        /// </summary>
        public Int64 LongCode;
        public bool OkCodeVerified;
        /// <summary>
        /// Days left before the checked code lapses; -ExpirationMaxDays when verification stopped
        /// before the day check.
        /// </summary>
        public Int64 RemainingDays;
        /// <summary>
        /// Folders searched for code files and written to; the constructor leaves one null entry,
        /// which VerifyCodeInFile skips but VerifyCodeEntered treats as the bare file name in the
        /// current directory.
        /// </summary>
        public string[] FilePath;
        /// <summary>
        /// Per-tool code file name, the tool name followed by "_AuthorizationCode.txt"; null for
        /// empty entries of ToolName.
        /// </summary>
        public string[] FileName;
        public string[] ToolName;
        public DateTime ExpirationDateStart;
        public DateTime ExpirationDate;
        /// <summary>
        /// Log built up by the verification methods; nothing here clears it, so it grows across
        /// calls.
        /// </summary>
        public string sDebugMessages;
        public DateTime SponsorExpirationDate;
        public bool OkSponsored;
        /// <summary>
        /// True when either a code passed or sponsorship holds; recomputed at the end of each
        /// verification method.
        /// </summary>
        public bool OkFullFunctionality = false;

        /// <summary>
        /// Day zero for every expiry day count; codes store days counted from this date.
        /// </summary>
        public const int ExpirationDateStartYear=2014;
        public const int ExpirationDateStartMonth = 1;
        public const int ExpirationDateStartDay = 1;
        /// <summary>
        /// Upper bound on the day count a code can carry; counts are clamped to
        /// 0..ExpirationMaxDays and stored inverted as ExpirationMaxDays minus the count.
        /// </summary>
        public const Int64 ExpirationMaxDays = 99999;
        /// <summary>
        /// Its decimal digits, read from the least significant, steer MergeTwoLong and
        /// UnmergeTwoLong: a 0 digit takes the next tool-ID digit, a 1 digit the next day-count
        /// digit, and a 5 digit a random digit.
        /// </summary>
        private const Int64 ExpirationMaxDaysPosition = 500105010150101005;
        /// <summary>
        /// Splits toolName0 on commas into parallel ToolName, ToolId and FileName arrays; for
        /// example "A,,B" gives three slots with the middle one left at ID 0 and a null file name.
        /// It then sets the fixed dates, evaluates sponsorship from the IDs and reads the adapter
        /// address.
        /// </summary>
        public Registration(string toolName0)
        {
                this.ToolName = toolName0.Split(',');
                this.ToolId = new Int64[this.ToolName.Length];
                this.FileName = new string[this.ToolName.Length];

                for (int c = 0; c < this.ToolName.Length; c++)
                {
                    if (this.ToolName[c].Length > 0)
                    {
                        this.ToolId[c] = Registration.GetIDfromToolName(this.ToolName[c]);
                        this.FileName[c] = this.ToolName[c] + "_AuthorizationCode.txt";
                    }
                }
            
            this.ExpirationDateStart = new DateTime(ExpirationDateStartYear, ExpirationDateStartMonth, ExpirationDateStartDay);
            this.ExpirationDate = this.ExpirationDateStart; //just a safe intialization
                // Must be set before checkSponsored runs on the next line, because that check
                // compares the current time with it.
                this.SponsorExpirationDate = new DateTime(2016, 11, 13);
            this.OkSponsored = this.checkSponsored();
            this.MacAddress = Registration.GetMacAddress();
            // With no Ethernet adapter found, a fixed address is used so the hex conversion in
            // code checks still has input.
            if (this.MacAddress.Trim().Length == 0) this.MacAddress = "0A2B4C6D8E1F";
            this.AuthorizationCodeEntered = "";
            this.LongCode = 0; //just a safe intialization
            this.OkCodeVerified=false;
            // OkCodeVerified is false at this point, so full functionality rests only on
            // sponsorship until a code is verified.
            this.OkFullFunctionality = this.OkCodeVerified || this.OkSponsored;
            // Negative sentinel meaning no valid code has been checked yet.
            this.RemainingDays = -ExpirationMaxDays;
            this.FilePath = new String[1];
            this.sDebugMessages = "";

        }
        /// <summary>
        /// Copies state from rin: FilePath gets its own array, but ToolId, FileName and ToolName
        /// share rin's arrays, so element changes in one show in the other. ExpirationDateStart
        /// keeps this object's own value.
        /// </summary>
        public void Copy(Registration rin)
        {
            this.MacAddress=rin.MacAddress;
            this.ToolId=rin.ToolId;
            this.AuthorizationCodeEntered=rin.AuthorizationCodeEntered;
            this.LongCode=rin.LongCode;
            this.OkCodeVerified=rin.OkCodeVerified;
            this.RemainingDays=rin.RemainingDays;

           
            this.FilePath=new string[rin.FilePath.Length];
            rin.FilePath.CopyTo(this.FilePath, 0);
            this.FileName=rin.FileName;
            this.ToolName=rin.ToolName;

            this.ExpirationDate=rin.ExpirationDate;
            this.sDebugMessages=rin.sDebugMessages;

            this.SponsorExpirationDate = rin.SponsorExpirationDate;
            this.OkSponsored = rin.OkSponsored;
            this.OkFullFunctionality = rin.OkFullFunctionality;
        }

        /// <summary>
        /// Walks all network interfaces and keeps the address of each Ethernet one in turn,
        /// stopping at the first that is up; the result is the first up Ethernet adapter, else the
        /// last Ethernet adapter listed, else an empty string.
        /// </summary>
        private static string GetMacAddress()
        {
            string macaddr="";
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    macaddr = nic.GetPhysicalAddress().ToString();
                    if (nic.OperationalStatus == OperationalStatus.Up)
                    {
                        break;
                    }
                }
            }
            return macaddr;
        }

        /// <summary>
        /// Strips every character that is not an ASCII letter or digit, so "0A-2B:4C" becomes
        /// "0A2B4C".
        /// </summary>
        public static string MacAddress_clean(string macAddress)
        {
            return Regex.Replace(macAddress, @"[^0-9a-zA-Z]+", "");
        }
        /// <summary>
        /// Reverses the characters, so "0A2B" becomes "B2A0"; codes use this reversed form before
        /// hex parsing.
        /// </summary>
        private static string MacAddress_reverse(string macAddress)
        {
            var charArray = macAddress.ToCharArray();
            Array.Reverse(charArray);
            var str = new string(charArray);
            return str;
        }
        /// <summary>
        /// Parses the string as hexadecimal, with an empty string giving 0. A 12-digit address fits
        /// well within Int64, but a non-hex character makes Convert.ToInt64 throw FormatException.
        /// </summary>
        private static Int64 MacAddress2Long(string macAddress)
        {
            if (macAddress.Length > 0)
            {
                Int64 decValue = Convert.ToInt64(macAddress, 16); //converting from hexadecimal number
                return decValue;
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// Builds the numeric code for one machine, tool and expiry date. Example: an expiry 1000
        /// days after the start date gives r = 1000, stored as nDays = 99999 - 1000 = 98999; its
        /// digits are interleaved with those of the absolute id by MergeTwoLong, and the reversed
        /// address, read as hex, is added. Verification subtracts the same address value, so a code
        /// only checks out on a machine reporting the same address.
        /// </summary>
        public static Int64 GetAuthorizationLongCode(string macAddress, Int64 id, DateTime expirationDate)
        {
            DateTime b=new DateTime(ExpirationDateStartYear, ExpirationDateStartMonth, ExpirationDateStartDay);
            Int64 r = (Int64)expirationDate.Subtract(b).TotalDays;
            // Dates before the start give 0 days and dates beyond the maximum give
            // ExpirationMaxDays, keeping nDays in 0..99999.
            if (r < 0) r = 0;
            else if (r > ExpirationMaxDays) r = ExpirationMaxDays;
            string reversemac = MacAddress_reverse(macAddress);
            Int64 decValueMac = MacAddress2Long(reversemac);
            Int64 nDays = ExpirationMaxDays - r;//invert to make the code not dependent on a date that you can figure by changing the counter of the machine
            Int64 decValueMerged = MergeTwoLong(Math.Abs(id), nDays, ExpirationMaxDaysPosition);

            Int64 decValueCode = decValueMac + decValueMerged;

            return decValueCode;

        }
        /// <summary>
        /// Builds a number digit by digit from the least significant, following the digits of pos:
        /// 0 takes the next digit of l0, 1 the next digit of l1, 5 a random digit, and any other
        /// digit, or a source already used up, leaves 0. Example with pos 1010, l0 23 and l1 45:
        /// slots [0,1,0,1] take 3, 5, 2, 4, giving 4253. Higher digits of l0 or l1 with no matching
        /// slot are dropped.
        /// </summary>
        private static Int64 MergeTwoLong(Int64 l0, Int64 l1, Int64 pos)
        {
            int[] x0 = Long2IntArray(l0);
            int[] x1 = Long2IntArray(l1);
            int[] x2 = Long2IntArray(pos);
 
            int k0 = 0;
            int k1 = 0;
            int[] x = new int[x2.Length];
            Random r = new Random();
            for (int i = 0; i < x2.Length; i++)
            {
                if(k0<x0.Length && x2[i]==0)
                {
                    x[i] = x0[k0];
                    k0++;
                }
                else if(k1<x1.Length && x2[i]==1)
                {
                    x[i] = x1[k1];
                    k1++;
                }
                else if (x2[i] == 5)//choose the number randmoly, not used
                {
                    // Starting at 10 forces at least one draw; bytes above 9 are redrawn, so the
                    // digit is uniform over 0..9.
                    byte[] rr =new byte[1]{10};
                    while (rr[0] > 9)
                        r.NextBytes(rr);
                    x[i] = rr[0];
                }
            }
            Int64 l = IntArray2Long(x);

            return l;
        }
        /// <summary>
        /// Reverses MergeTwoLong with the same pos: digits of l under 0 slots rebuild l0 and digits
        /// under 1 slots rebuild l1, in order, so with pos 1010 the value 4253 splits back into 23
        /// and 45. Only the first min(digit counts) slots are read; leading zeros of l are simply
        /// absent digits and count as 0.
        /// </summary>
        private static void UnmergeTwoLong(Int64 l, Int64 pos, out Int64 l0, out Int64 l1)
        {
            int[] x = Long2IntArray(l);
            int[] x2 = Long2IntArray(pos);

            int k0 = 0;
            int k1 = 0;
            int n = x.Length < x2.Length ? x.Length : x2.Length ;
            int[] x0 = new int[n];
            int[] x1 = new int[n];
            for (int i = 0; i < n; i++)
            {
                if (x2[i] == 0)
                {
                    x0[k0] = x[i];
                    k0++;
                }
                else if (x2[i] == 1)
                {
                    x1[k1] = x[i];
                    k1++;
                }
            }
            l0 = IntArray2Long(x0);
            l1 = IntArray2Long(x1);

            return;
        }

        /// <summary>
        /// Returns the decimal digits of the absolute value of l, least significant first: 305
        /// gives [5,0,3] and 0 gives [0]. The first loop counts digits, and the o &gt; 0 test stops
        /// it when o wraps negative past the Int64 range for 19-digit values.
        /// </summary>
        private static int[] Long2IntArray(Int64 l)
        {
            if (l < 0) l *= -1;
            Int64 o = 10;
            int n = 1;
            while (l >= o && o > 0)
            {
                o *= 10;
                n++;
            }

            int[] x = new int[n];
            o = 1;
            Int64 r = 0;
            string s = "";
            for (int i = 0; i < n; i++)
            {
                // Each digit is (l mod 10o minus the lower digits already taken) / o; for 305 at i
                // = 1 that is (305 - 300 - 5) / 10 = 0. When 10o would overflow, the last digit is
                // taken as (l - r) / o instead.
                Int64 o2 = o*10;
                if (o2 > 0)
                {
                    Int64 l2 = l / o2;
                    x[i] = (int)((l - l2 * o2 - r) / o);
                    s = x[i].ToString("#") + s;
                    r += x[i] * o;
                    o *= 10;
                }
                else if(i==n-1)
                {
                    x[i] = (int)((l - r) / o);
                    s = x[i].ToString("#") + s;
                }
            }
            return x;
        }
        /// <summary>
        /// Inverse of Long2IntArray: sums f[i] times 10 to the power i, so [5,0,3] gives 305 and
        /// trailing zeros in f add nothing.
        /// </summary>
        private static Int64 IntArray2Long(int[] f){
            Int64 p = 1;
            Int64 l = 0;
            foreach(int k in f)
            {
                l += k*p;
                p *= 10;
            }

            return l;
        }

        /// <summary>
        /// Formats the code as at least 18 zero-padded digits in dash-separated groups of
        /// 2-4-4-4-4, so 1234 gives "00-0000-0000-0000-1234"; longer values put the extra digits in
        /// the first group.
        /// </summary>
        public static string Long2StringCode(Int64 decValue)
        {
            string s = decValue.ToString("00-0000-0000-0000-0000");
            return s;
        }
        /// <summary>
        /// Removes dashes and parses as decimal; any parse failure, including overflow or stray
        /// characters, yields 0, which VerifyCodeEntered then rejects as non-positive.
        /// </summary>
        public static Int64 String2LongCode(string code)
        {
            string code2 = code.Replace("-", "");
            Int64 decValue;
            try
            {
                 decValue = Convert.ToInt64(code2);
            }
            catch
            {
                decValue = 0;
            }

            return decValue;
        }
        /// <summary>
        /// Checks the entered code without writing any code file.
        /// </summary>
        public bool VerifyCodeEntered()
        {
            return this.VerifyCodeEntered(false);
        }
        /// <summary>
        /// Runs the checks in order, each only if the previous passed: non-empty, positive after
        /// parsing, tool ID match, day count in range, and not expired. Every step logs to
        /// sDebugMessages, and with okWriteFiles a passing code is saved to the files of the
        /// matching tools.
        /// </summary>
        public bool VerifyCodeEntered(bool okWriteFiles)
        {
            this.sDebugMessages += "Starting VerifyCodeEntered ..." + Environment.NewLine;
            this.sDebugMessages += "AuthorizationCodeEntered=" + this.AuthorizationCodeEntered + Environment.NewLine;
            this.sDebugMessages += "MacAddress=" + this.MacAddress + Environment.NewLine;
            this.OkCodeVerified = this.AuthorizationCodeEntered.Length > 0;
            this.sDebugMessages += "OkCodeVerified=" + this.AuthorizationCodeEntered.Length.ToString() + ">0?=" + this.OkCodeVerified.ToString() + Environment.NewLine;
            // Reset so a failure before the day check leaves the sentinel rather than a value from
            // an earlier call.
            this.RemainingDays = -ExpirationMaxDays;
            if (this.OkCodeVerified)
            {
                this.LongCode = String2LongCode(this.AuthorizationCodeEntered);
                this.sDebugMessages += this.LongCode.ToString() + Environment.NewLine;
                this.OkCodeVerified = this.LongCode > 0;
                if (!this.OkCodeVerified) this.sDebugMessages += "Error: Code has to be positive." + Environment.NewLine;
                if (this.OkCodeVerified)
                {
                    string reversemac = MacAddress_reverse(this.MacAddress);
                    Int64 decValueMac = MacAddress2Long(reversemac);
                    // Subtracting the address value undoes the addition in
                    // GetAuthorizationLongCode; a code made for another address leaves digits that
                    // will not unmerge to this tool's ID.
                    Int64 decValueMerged = this.LongCode - decValueMac;
                    this.sDebugMessages += "54" + reversemac + "83,26" + decValueMac.ToString() + "97,10" + decValueMerged.ToString() + "63" + Environment.NewLine;
                    Int64 m;
                    Int64 nDays;
                    UnmergeTwoLong(decValueMerged, ExpirationMaxDaysPosition,out m, out nDays);
                    this.sDebugMessages += m.ToString() + "," + Math1D.ToStringA(this.ToolId, ";") + "," + nDays.ToString() + Environment.NewLine;
                    this.OkCodeVerified = false;
                    // Passes if the decoded ID equals the absolute value of any ToolId, matching
                    // the Math.Abs(id) used when codes are built.
                    foreach (Int64 t in this.ToolId) this.OkCodeVerified = this.OkCodeVerified || (m == Math.Abs(t));
                    if (!this.OkCodeVerified) this.sDebugMessages += "Error: Code is not valid for this tool." + Environment.NewLine;
                    if (this.OkCodeVerified)
                    {
                        // Turns the inverted count back into the number of days after
                        // ExpirationDateStart that the code stays valid.
                        Int64 lExpirationMax = Registration.ExpirationMaxDays - nDays;
                        this.sDebugMessages += lExpirationMax.ToString() + "," + Registration.ExpirationMaxDays.ToString() + "," + nDays.ToString() + "," + Registration.ExpirationMaxDays.ToString() + Environment.NewLine;
                        // nDays is rebuilt from digits and so is never negative; this rejects
                        // values above ExpirationMaxDays, which would give a negative day count.
                        this.OkCodeVerified = 0 <= lExpirationMax && lExpirationMax <= Registration.ExpirationMaxDays;
                        if (!this.OkCodeVerified) this.sDebugMessages += "Error: Code expiration is not valid." + Environment.NewLine;
                        if (this.OkCodeVerified)
                        {
                            // Whole days elapsed since ExpirationDateStart, truncated. A code
                            // valid for 1000 days checked on day 990 passes with RemainingDays 10,
                            // and on day 1001 it fails with -1.
                            Int64 nDaysUsed = (Int64)DateTime.Now.Subtract(this.ExpirationDateStart).TotalDays;
                            this.OkCodeVerified = 0 <= nDaysUsed && nDaysUsed <= lExpirationMax;
                            this.RemainingDays = lExpirationMax - nDaysUsed;
                            this.sDebugMessages += this.ExpirationDateStart.ToString() + "," + DateTime.Now.ToString() + "," + nDaysUsed.ToString() + "," + lExpirationMax.ToString() + "," + this.RemainingDays.ToString() + Environment.NewLine;
                            if (!this.OkCodeVerified) this.sDebugMessages += "Error: Code expired. " + this.RemainingDays.ToString() + Environment.NewLine;
                            if (this.OkCodeVerified & okWriteFiles)
                            {
                                // Writes the entered code, overwriting, to the file of each tool
                                // whose ID matched, in each FilePath folder; a null folder means
                                // the bare file name, relative to the current directory.
                                foreach (string p in this.FilePath)
                                {
                                    for (int i = 0; i < this.ToolId.Length; i++)
                                    {
                                        if (m == Math.Abs(this.ToolId[i]))
                                        {
                                            string f = p == null ? this.FileName[i] : Path.Combine(p, this.FileName[i]);
                                            try
                                            {
                                                StreamWriter sw = new StreamWriter(f, false);//append=false
                                                sw.WriteLine(this.AuthorizationCodeEntered);
                                                sw.Close();
                                                this.sDebugMessages += "File: " + f + " written.";
                                            }
                                            catch (Exception ex)
                                            {
                                                string m0 = "Warning: Failed to write " + f + Environment.NewLine + ex.Message;
                                                this.sDebugMessages += m0;
                                            }
                                        }
                                    }
                                }
                            }//end okCodeVerified
                        }//end okCodeVerified
                    }//end okCodeVerified
                }//end okCodeVerified
            }//end okCodeVerified
            this.sDebugMessages += "OkCodeVerified= " + this.OkCodeVerified.ToString() + Environment.NewLine;
            this.sDebugMessages += "Exiting VerifyCodeEntered ..." + Environment.NewLine;
            // Recomputed after every check, so a failed code still leaves full functionality on
            // while sponsorship holds.
            this.OkFullFunctionality = this.OkCodeVerified || this.OkSponsored;
            return this.OkCodeVerified;
        }

        /// <summary>
        /// Decodes the code the same way as VerifyCodeEntered but reports each step separately,
        /// with no file writes and less logging: [0] non-empty, [1] positive, [2] tool match, [3]
        /// day count in range, [4] not expired. Once a step fails, later entries stay false. It
        /// sets LongCode and RemainingDays but does not change OkCodeVerified.
        /// </summary>
        public bool[] CheckCodeEntered(bool okWriteFiles)
        {
            bool[] okCodes = new bool[5];
            okCodes[0] = this.AuthorizationCodeEntered.Length > 0;
            this.RemainingDays = -ExpirationMaxDays;
            if (okCodes[0])
            {
                this.LongCode = String2LongCode(this.AuthorizationCodeEntered);
                okCodes[1] = this.LongCode > 0;
                if (okCodes[1])
                {
                    string reversemac = MacAddress_reverse(this.MacAddress);
                    Int64 decValueMac = MacAddress2Long(reversemac);
                    Int64 decValueMerged = this.LongCode - decValueMac;
                    Int64 m;
                    Int64 nDays;
                    UnmergeTwoLong(decValueMerged, ExpirationMaxDaysPosition, out m, out nDays);
                    okCodes[2] = false;
                    foreach (Int64 t in this.ToolId) okCodes[2] = okCodes[2] || (m == Math.Abs(t));
                    if (okCodes[2])
                    {
                        Int64 lExpirationMax = Registration.ExpirationMaxDays - nDays;
                        this.sDebugMessages += lExpirationMax.ToString() + "," + Registration.ExpirationMaxDays.ToString() + "," + nDays.ToString() + "," + Registration.ExpirationMaxDays.ToString() + Environment.NewLine;
                        okCodes[3] = 0 <= lExpirationMax && lExpirationMax <= Registration.ExpirationMaxDays;
                        if (okCodes[3])
                        {
                            Int64 nDaysUsed = (Int64)DateTime.Now.Subtract(this.ExpirationDateStart).TotalDays;
                            okCodes[4] = 0 <= nDaysUsed && nDaysUsed <= lExpirationMax;
                            this.RemainingDays = lExpirationMax - nDaysUsed;
                        }
                    }//end okCodeVerified
                }//end okCodeVerified
            }//end okCodeVerified
            this.OkFullFunctionality = this.OkCodeVerified || this.OkSponsored;
            return okCodes;
        }


        /// <summary>
        /// Reads each tool's file whole with File.ReadAllLines and tries its lines in order through
        /// VerifyCodeEntered, moving j to the end once one passes; null folders are skipped, and a
        /// folder is not searched if OkCodeVerified is already true when it is reached.
        /// </summary>
        public bool VerifyCodeInFile_not_used()
        {
            foreach (string p0 in this.FilePath)
            {
                if (p0 != null)
                {
                    this.sDebugMessages += "Trying to read registration files at " + p0 + " ..." + Environment.NewLine;
                    if (!this.OkCodeVerified)
                    {
                        for (int i = 0; i < this.ToolId.Length; i++)
                        {
                            try
                            {
                                string[] codes = File.ReadAllLines(Path.Combine(p0, this.FileName[i]));
                                for (int j = 0; j < codes.Length; j++)
                                {
                                    this.sDebugMessages += "Code read= " + codes[j] + Environment.NewLine;
                                    this.AuthorizationCodeEntered = codes[j];
                                    this.VerifyCodeEntered();
                                    if (this.OkCodeVerified) j = codes.Length;
                                }
                            }
                            catch (Exception ex)
                            {
                                this.sDebugMessages += "Warning: Failed to read " + this.FileName[i] + Environment.NewLine + ex.Message + Environment.NewLine;
                                this.OkCodeVerified = false;
                            }
                        }
                    }
                }
            }
            this.OkFullFunctionality = this.OkCodeVerified || this.OkSponsored;
            return this.OkCodeVerified;
        
        }
        /// <summary>
        /// Reads every line of sF using the system default encoding.
        /// </summary>
        private string[] getCodesInFile(string sF)
        {
            string[] l = File.ReadAllLines(sF, Encoding.Default);
            for (int j = 0; j < l.Length; j++) if (l[j].Trim().Length == 0) Math1D.Delete(l, j);
            return l;
        }
        /// <summary>
        /// For each non-null folder in FilePath, and only while no code has passed on reaching it,
        /// opens each tool's code file and feeds its lines one by one into AuthorizationCodeEntered
        /// and VerifyCodeEntered. Missing or unreadable files are logged as warnings, and no files
        /// are written from here.
        /// </summary>
        public bool VerifyCodeInFile()
        {
            foreach (string p0 in this.FilePath)
            {
                if (p0 != null)
                {
                    this.sDebugMessages += "Trying to read registration files at " + p0 + " ..." + Environment.NewLine;
                    if (!this.OkCodeVerified)
                    {
                        for (int i = 0; i < this.ToolId.Length; i++)
                        {
                            try
                            {
                                // Encoding.Default applies unless a byte order mark says
                                // otherwise, since the true argument turns on its detection.
                                StreamReader sr = new StreamReader(Path.Combine(p0, this.FileName[i]), Encoding.Default, true);
                                string l;
                                // Testing OkCodeVerified first stops reading as soon as a line
                                // verifies, so a later line in the same file cannot overwrite the
                                // passing code.
                                while (!this.OkCodeVerified && ((l = sr.ReadLine()) != null))
                                {
                                    this.sDebugMessages += "Code read= " + l + Environment.NewLine;
                                    this.AuthorizationCodeEntered = l;
                                    this.VerifyCodeEntered();
                                }
                                sr.Close();
                            }
                            catch (Exception ex)
                            {
                                this.sDebugMessages += "Warning: Failed to read " + this.FileName[i] + Environment.NewLine + ex.Message + Environment.NewLine;
                                this.OkCodeVerified = false;
                            }
                        }
                    }
                }
            }
            this.OkFullFunctionality = this.OkCodeVerified || this.OkSponsored;
            return this.OkCodeVerified;
        }
        /// <summary>
        /// Looks up a tool name in a fixed table, ignoring case, and returns the ID of the first
        /// match or 0 when the name is not listed. The two lists are parallel, with the ID for
        /// list1[i] at list2[i], so entries must be added in pairs.
        /// </summary>
        public static Int64 GetIDfromToolName(string toolName)
        {
            ArrayList list1 = new ArrayList();
            ArrayList list2 = new ArrayList();
            list1.Add("GOES_USGS_download");
            list2.Add(239549660);
            list1.Add("Rainfall_from_PD_Table");
            list2.Add(430655963);
            list1.Add("Resample_ASC_files");
            list2.Add(616108845);
            list1.Add("MonthlyPumpingSFWMD2Table");
            list2.Add(242305150);
            list1.Add("Sort_dfs_files");
            list2.Add(809221575);
            list1.Add("TimeStats");
            list2.Add(365294586);
            list1.Add("Dfs0_x_dfs2");
            list2.Add(323485299);
            list1.Add("Shape_plus_dfs0_to_dfs2");
            list2.Add(768299356);
            list1.Add("Shape_plus_dfs23_to_dfs0");
            list2.Add(211743547);
            list1.Add("Resample_dfs2_files");
            list2.Add(233714730);
            list1.Add("Smooth_dfs2_files");
            list2.Add(578553900);
            list1.Add("Extend_dfs2_files");
            list2.Add(296338793);
            list1.Add("GridCodes_Join");
            list2.Add(578537252);
            list1.Add("GridCodeStats");
            list2.Add(222544667);
            list1.Add("GridCodes_Contrast");
            list2.Add(280640356);
            list1.Add("ModFlowResToDfs");
            list2.Add(760789893);
            list1.Add("HEC-RAStoMIKE11");
            list2.Add(221810080);
            list1.Add("ReassignMike11Chainages");
            list2.Add(922440207);
            list1.Add("Verify_Raw_xns11_Data");
            list2.Add(467707519);
            list1.Add("M11_Structutes_to_Shape");
            list2.Add(214078783);
            list1.Add("Res11ReadShell");
            list2.Add(844754659);
            list1.Add("NEXRAD_Rain_SFWMD_to_dfs0");
            list2.Add(515543536);
            list1.Add("GOES_USGS_ET_to_dfs0");
            list2.Add(668303244);
            list1.Add("ReplicateVegetationData");
            list2.Add(579613213);
            list1.Add("MSHE_ICA_to_csv");
            list2.Add(609471383);
            list1.Add("MSHE_Well_to_Shape");
            list2.Add(223322940);
            list1.Add("Process_PP_Print_log_file");
            list2.Add(860388144);
            list1.Add("DrainageOptionPFS");
            list2.Add(724481321);
            list1.Add("HtmlPrint");
            list2.Add(239885455);
            list1.Add("HtmlCombine");
            list2.Add(136263433);
            list1.Add("CustomizedStats");
            list2.Add(851687284);
            list1.Add("Hydroperiod_from_Microtopography");
            list2.Add(700544790);
            list1.Add("LateralFlows");
            list2.Add(677346356);
            list1.Add("Adjust_dfs2_file");
            list2.Add(818396621);
            list1.Add("MIKE212");
            list2.Add(275183814);
            list1.Add("SWMM5toSHP");
            list2.Add(884313893);
            list1.Add("SWMM5_OpenXS");
            list2.Add(572549972);
            list1.Add("SWMM53");
            list2.Add(431484715);
            list1.Add("MIKE11toHEC-RAS");
            list2.Add(474325845);
            list1.Add("Thiessen_Polygons");
            list2.Add(489066559);
            list1.Add("GIS1");
            list2.Add(388715340);
            list1.Add("FillSinksPlus");
            list2.Add(539777982);
            list1.Add("ArcMap3");
            list2.Add(814096188);
            Int64 id=0;
            for (int i = 0; i < list1.Count; i++)
            {
                if (String.Equals(toolName, list1[i].ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    id = Int64.Parse(list2[i].ToString());
                    // Setting i to Count ends the loop at the first match.
                    i = list1.Count;
                }
            }
            return id;
        }
        /// <summary>
        /// Returns a fixed subfolder of the user's Personal folder, creating it if missing, or null
        /// if creating it throws.
        /// </summary>
        public static string GetGartenixToolboxPath()
        {
            string gartenixToolboxPath;
            gartenixToolboxPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GartenixToolbox");
            if (!Directory.Exists(gartenixToolboxPath))
            {
                try
                {
                    Directory.CreateDirectory(gartenixToolboxPath);
                }
                catch
                {
                    gartenixToolboxPath = null;
                }
            }
            return gartenixToolboxPath;
        }
        /// <summary>
        /// Sponsorship holds only when at least one ToolId is negative and the current local time
        /// is not after SponsorExpirationDate.
        /// </summary>
        public bool checkSponsored()
        {
            bool okSponsored = false;
            foreach (Int64 t in this.ToolId) okSponsored = okSponsored || (t < 0);
            if (okSponsored)
            {
                okSponsored = System.DateTime.Now <= this.SponsorExpirationDate;
            }
            return okSponsored;
        }
        /// <summary>
        /// Reads the first 2048 bytes of the calling assembly's file and takes the PE header time
        /// stamp. The 32-bit value at byte 60 gives the header's offset, and the stamp sits 8 bytes
        /// further on as seconds since the Unix epoch in UTC. The result is converted to local
        /// time, and the header must lie within the bytes read.
        /// </summary>
        private DateTime RetrieveLinkerTimestamp()
        {
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            System.IO.Stream s = null;

            try
            {
                s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = System.BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = System.BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.ToLocalTime();
            return dt;
        }
    }
}
