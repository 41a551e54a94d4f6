/*
 * Gathers stateless helpers for the configuration tool: IPv4 address and mask classification,
 * dial-code filtering and counting, conversion between "number:number" text and rows of equipment
 * and station DataTables, a reversible 16-character password encoding, Japanese character
 * filtering, and reading the system name from a .cfg file. No instance fields exist, so one
 * instance can be shared and its methods called in any order. Several methods build on each other:
 * the table converters parse text through GetEquipmentAndNoFromString, and the width filters run
 * ConvertWideToNarrow before testing each character.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Data;

namespace N8000
{
    /// <summary>
    /// 共通の機能
    /// </summary>
    public class CommonFunctions
    {
        /// <summary>
        /// 文字のモード
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// Selects the rule CheckCharacters applies: NUMBER keeps a value made only of digits,
            /// and STRING keeps a value free of characters forbidden in file names.
            /// </summary>
            NUMBER = 0,
            STRING = 1,
        }

        /// <summary>
        /// IPv4アドレスとサブネットマスク(CIDR形式)をチェック
        /// </summary>
        /// <param name="ipv4Address">IPアドレス</param>
        /// <param name="subnetMask">サブネットマスク</param>
        /// <returns>チェック結果</returns>
        public KindOfIPAddr CheckIPAddress(string ipv4Address, string subnetMask)
        {
            Byte[] ipAddress = new Byte[4];
            Byte[] cidrMask = new Byte[4];
            Byte[] network = new Byte[4];
            Byte[] hostBit = new Byte[4];
            int indexOfDot, i, buff;
            string buffIPAdd = ipv4Address, buffIPAdd2;
            string buffMask = subnetMask, buffMask2;

            //サブネットマスクと文字列をバイト配列に変換　同時にFormatチェック
            for (i = 0; i < 4; i++)
            {
                // Each of the first three parts must end at a dot found after at least one
                // character, so a leading dot, an empty part or too few dots returns Invalid. The
                // fourth part is whatever remains, so extra dots there make the number parse below
                // fail.
                if (i < 3)
                {
                    if ((indexOfDot = buffIPAdd.IndexOf('.')) > 0) //１つ目の.を探していく
                    {
                        buffIPAdd2 = buffIPAdd.Substring(0, indexOfDot); //.までを取り出す
                        buffIPAdd = buffIPAdd.Substring(indexOfDot + 1); //.以降を先頭に
                    }
                    else
                    {
                        return KindOfIPAddr.Invalid;
                    }

                    if ((indexOfDot = buffMask.IndexOf('.')) > 0)
                    {
                        buffMask2 = buffMask.Substring(0, indexOfDot);
                        buffMask = buffMask.Substring(indexOfDot + 1);
                    }
                    else
                    {
                        return KindOfIPAddr.Invalid;
                    }
                }
                else
                {
                    buffIPAdd2 = buffIPAdd;
                    buffMask2 = buffMask;
                }

                // int.TryParse accepts surrounding white space and a sign, so it is the 0..255
                // range test that keeps each octet within one byte.
                if (int.TryParse(buffIPAdd2, out buff)) //数値II範囲チェック
                {
                    if (((0 <= buff) && (buff <= 255)))
                    {
                        ipAddress[i] = (byte)buff;
                    }
                    else
                    {
                        return KindOfIPAddr.Invalid;
                    }
                }
                else
                {
                    return KindOfIPAddr.Invalid;
                }

                if (int.TryParse(buffMask2, out buff))
                {
                    if (((0 <= buff) && (buff <= 255)))
                    {
                        cidrMask[i] = (byte)buff;
                    }
                    else
                    {
                        return KindOfIPAddr.Invalid;
                    }
                }
                else
                {
                    return KindOfIPAddr.Invalid;
                }

                network[i] = (byte)(ipAddress[i] & cidrMask[i]);
                hostBit[i] = (byte)(ipAddress[i] & ~cidrMask[i]);
            }

            //IPアドレスの種類チェック
            byte firstOctet = (byte)(network[0]);
            // The class is chosen from the masked first octet, not the raw one: below 128 is class
            // A, below 192 class B, below 224 class C and below 240 class D. A mask whose first
            // byte is 0 therefore puts every address into the class A branch.
            if ((byte)firstOctet < Convert.ToByte("10000000", 2))
            {//クラスA
                if (ipAddress[0] == 127 && ipAddress[1] == 0 && ipAddress[2] == 0 && ipAddress[3] == 1)
                {
                    return KindOfIPAddr.IPv4LoopBack;
                }
                else if (hostBit[1] == 0 && hostBit[2] == 0 && hostBit[3] == 0)
                {
                    return KindOfIPAddr.IPv4Network;
                }
                else if (((hostBit[1] | cidrMask[1]) == 255) && ((hostBit[2] | cidrMask[2]) == 255) && ((hostBit[3] | cidrMask[3]) == 255))
                {
                    return KindOfIPAddr.IPv4BroadCast;
                }
                else
                {
                    return KindOfIPAddr.IPv4Global;
                }
            }
            else if (firstOctet < Convert.ToByte("11000000", 2))
            {//クラスB
                if (hostBit[2] == 0 && hostBit[3] == 0)
                {
                    return KindOfIPAddr.IPv4Network;
                }
                else if (((hostBit[2] | cidrMask[2]) == 255) && ((hostBit[3] | cidrMask[3]) == 255))
                {
                    return KindOfIPAddr.IPv4BroadCast;
                }
                else
                {
                    return KindOfIPAddr.IPv4Global;
                }
            }
            else if (firstOctet < Convert.ToByte("11100000", 2))
            {//クラスC
                if (hostBit[3] == 0)
                {
                    return KindOfIPAddr.IPv4Network;
                }
                else if (((hostBit[3] | cidrMask[3]) == 255))
                {
                    return KindOfIPAddr.IPv4BroadCast;
                }
                else
                {
                    return KindOfIPAddr.IPv4Global;
                }
            }
            else if (firstOctet < Convert.ToByte("11110000", 2))
            {//クラスD
                // Multicast is decided from the masked first octet alone (224 to 239), and the
                // other octets are not consulted.
                return KindOfIPAddr.IPv4MultiCast;
            }
            else if (ipAddress[0] == 255 && ipAddress[1] == 255 && ipAddress[2] == 255 && ipAddress[3] == 255)
            {//ブロードキャストアドレス
                return KindOfIPAddr.IPv4BroadCast;
            }
            else
            {//クラスE
                return KindOfIPAddr.IPv4ClassE;
            }
        }

        /// <summary>
        /// IPアドレスチェック (IPv4 は4つの数値、または IPv6)
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <returns>チェック結果</returns>
        public bool CheckIPAddress(string ipAddress)
        {
            System.Net.IPAddress address;
            // IPAddress.TryParse also accepts short IPv4 forms such as "10.1", so an IPv4 result
            // must also split into exactly four dot-separated parts. An IPv6 address passes on the
            // parse alone.
            return System.Net.IPAddress.TryParse(ipAddress, out address)
                && (address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork || ipAddress.Split('.').Length == 4);
        }

        /// <summary>
        /// サブネットマスク(CIDR)チェック
        /// </summary>
        /// <param name="subnetMask">サブネットマスク</param>
        /// <returns>チェック結果</returns>
        public string CheckSubnetMask(string subnetMask)
        {
            Byte[] mask = new Byte[4];
            int indexOfDot, i, buff;
            uint ibuff = 0;
            bool ison = true;
            string buffIPAdd = subnetMask, buffIPAdd2;
            // Parses the four octets the same way CheckIPAddress does and returns an empty string
            // for any malformed or out-of-range part.
            for (i = 0; i < 4; i++)
            {
                if (i < 3)
                { //.で切り出す
                    if ((indexOfDot = buffIPAdd.IndexOf('.')) > 0) //１つ目の.を探していく
                    {
                        buffIPAdd2 = buffIPAdd.Substring(0, indexOfDot); //.までを取り出す
                        buffIPAdd = buffIPAdd.Substring(indexOfDot + 1); //.以降を先頭に
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    buffIPAdd2 = buffIPAdd;
                }

                if (int.TryParse(buffIPAdd2, out buff)) //数値II範囲チェック
                {
                    if (((0 <= buff) && (buff <= 255)))
                    {
                        mask[i] = (byte)buff;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            for (i = 0; i < 4; i++)
            {
                ibuff += (uint)mask[i] << (8 * (3 - i)); //Ipアドレスの32bit化
            }

            for (i = 0; i < 32; i++)
            {
                if (ibuff < 0x80000000) //falseなら
                {
                    ison = false;
                }
                else
                {
                    if (ison == false)
                    {
                        return "";
                    }
                }
                ibuff <<= 1;//左に寄せて次の先頭bitにする
            }

            return mask[0].ToString() + '.' + mask[1].ToString() + '.' + mask[2].ToString() + '.' + mask[3].ToString();
        }
        /// <summary>
        /// ワンタッチダイヤルの桁数カウント関数
        /// </summary>
        /// <param name="dialCode">ダイヤル番号</param>
        /// <returns>桁数</returns>
        public int GetDigitsOfOneTouchDialCode(string dialCode)
        {
            int digits = 0;
            int i = 0;
            string tmp;

            // Counts the characters a one-touch dial code may contain (0-9, *, #, F, H, P, R and
            // T, in either case). Any other character is skipped without ending the scan, so
            // "12ab#" counts 3.
            while (i < dialCode.Length)
            {
                tmp = dialCode.Substring(i, 1).ToUpper();

                // 使用可能文字確認
                switch (tmp)
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "*":
                    case "#":
                    case "F":
                    case "H":
                    case "P":
                    case "R":
                    case "T":
                        {
                            digits++;
                            i++;
                            break;
                        }
                    default:
                        {
                            i++;
                            break;
                        }
                }
            }
            return digits;
        }

        /// <summary>
        /// ワンタッチダイヤルの文字を矯正する
        /// </summary>
        /// <param name="inputDialCode">ダイヤル番号</param>
        /// <returns>矯正結果</returns>
        public string CorrectOneTouchDialCode(string inputDialCode)
        {
            string tmp = "";
            string tmp2;
            int i = 0;
            int j = 0;

            // Builds an uppercase string of the allowed one-touch characters, drops all others and
            // stops once 32 have been kept, so "1f-2" becomes "1F2".
            while (i < inputDialCode.Length)
            {
                tmp2 = inputDialCode.Substring(i, 1).ToUpper();
                switch (tmp2)
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "*":
                    case "#":
                    case "F":
                    case "H":
                    case "P":
                    case "R":
                    case "T":
                        {
                            j++;
                            tmp += tmp2;
                            i++;
                            break;
                        }
                    default:
                        {
                            i++;
                            break;
                        }
                }
                // 32桁確認
                if (j == 32)
                {
                    break;
                }
            }
            return tmp;
        }

        /// <summary>
        /// ダイヤル番号の桁数カウント関数
        /// </summary>
        /// <param name="dialCode">ダイヤル番号</param>
        /// <returns>桁数</returns>
        public int GetDigitsOfDialCode(string dialCode)
        {
            int digits = 0;
            int i = 0;
            string tmp;
            string tmp2;

            // The ordinary dial characters are 0-9, *, # and C, and each counts as one digit. The
            // letters D F H L M P R S T U count only as the first letter of one of the listed
            // two-letter codes, which together make one digit and consume two characters.
            while (i < dialCode.Length)
            {
                tmp = dialCode.Substring(i, 1).ToUpper();

                // 使用可能文字確認
                switch (tmp)
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "*":
                    case "#":
                    case "C":
                        {
                            digits++;
                            i++;
                            break;
                        }
                    case "D":
                    case "F":
                    case "H":
                    case "L":
                    case "M":
                    case "P":
                    case "R":
                    case "S":
                    case "T":
                    case "U":
                        {
                            // A letter at the end, or one not followed by a matching second
                            // letter, is skipped by one position and the next character is
                            // examined afresh. "PC12" counts 3, "PX1" counts 1, and a final "P"
                            // counts nothing.
                            if (i + 1 < dialCode.Length)// 2文字以上の文字の終端でなければ
                            {
                                tmp2 = dialCode.Substring(i, 2).ToUpper();

                                // 使用可能文字確認
                                switch (tmp2)
                                {
                                    case "DC":
                                    case "FN":
                                    case "HD":
                                    case "LC":
                                    case "MN":
                                    case "PC":
                                    case "PF":
                                    case "PN":
                                    case "PR":
                                    case "RC":
                                    case "RD":
                                    case "SL":
                                    case "TR":
                                    case "UC":
                                        {
                                            digits++;
                                            i += 2;              // 文字を飛ばす必要あり
                                            break;
                                        }
                                    default:
                                        {
                                            i++;
                                            break;
                                        }
                                }
                                // This break leaves the outer switch; the break above only left
                                // the inner switch.
                                break;
                            }
                            else
                            {
                                i++;
                                break;
                            }
                        }
                    default:
                        {
                            i++;
                            break;
                        }
                }
            }
            return digits;
        }

        /// <summary>
        /// ダイヤル番号の文字を矯正する
        /// </summary>
        /// <param name="inputDialCode">ダイヤル番号</param>
        /// <returns>矯正結果</returns>
        public string CorrectDialCode(string inputDialCode)
        {
            string tmp = "";
            string tmp2;
            string tmp3;
            int i = 0;
            int j = 0;

            // Applies the same token rules as GetDigitsOfDialCode but copies each accepted token
            // in uppercase. The limit of 32 counts tokens, so a two-letter code counts once and
            // the returned text can reach 64 characters.
            while (i < inputDialCode.Length)
            {
                tmp2 = inputDialCode.Substring(i, 1).ToUpper();
                switch (tmp2)
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "*":
                    case "#":
                    case "C":
                        {
                            j++;
                            tmp += tmp2;
                            i++;
                            break;
                        }
                    case "D":
                    case "F":
                    case "H":
                    case "L":
                    case "M":
                    case "P":
                    case "R":
                    case "T":
                    case "S":
                    case "U":
                        {
                            if (i + 1 < inputDialCode.Length)// 2文字以上の文字の終端でなければ
                            {
                                tmp3 = inputDialCode.Substring(i, 2).ToUpper();

                                // 使用可能文字確認
                                switch (tmp3)
                                {
                                    case "DC":
                                    case "FN":
                                    case "HD":
                                    case "LC":
                                    case "MN":
                                    case "PC":
                                    case "PF":
                                    case "PN":
                                    case "PR":
                                    case "RC":
                                    case "RD":
                                    case "SL":
                                    case "TR":
                                    case "UC":
                                        {
                                            j++;
                                            tmp += tmp3;
                                            i += 2;
                                            break;
                                        }
                                    default:
                                        {
                                            i++;
                                            break;
                                        }
                                }
                                break;
                            }
                            else
                            {
                                i++;
                                break;
                            }
                        }
                    default:
                        {
                            i++;
                            break;
                        }
                }
                // 32桁確認
                if (j == 32)
                {
                    break;
                }
            }
            return tmp;
        }

        /// <summary>
        /// 1T短縮→ダイヤル番号変換
        /// </summary>
        /// <param name="oneTouchDialCode">1Tダイヤル番号</param>
        /// <returns>ダイヤル番号</returns>
        public string ConvertOneTouchDialToDial(string oneTouchDialCode)
        {
            string result = "";
            for (int i = 0; i < oneTouchDialCode.Length; i++)
            {
                string buff;
                buff = oneTouchDialCode.Substring(i, 1).ToUpper();

                // Each character is uppercased first, so lower-case letters expand too. Digits, *
                // and # are copied, F becomes FN, H becomes HD, P becomes PC, R becomes PR and T
                // becomes TR. There is no default case, so any other character is dropped: "1f#"
                // gives "1FN#".
                switch (buff)
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "*":
                    case "#":
                        {
                            result += buff;
                            break;
                        }
                    case "F":
                        {
                            result += "FN";
                            break;
                        }
                    case "H":
                        {
                            result += "HD";
                            break;
                        }
                    case "P":
                        {
                            result += "PC";
                            break;
                        }
                    case "R":
                        {
                            result += "PR";
                            break;
                        }
                    case "T":
                        {
                            result += "TR";
                            break;
                        }
                }
            }
            return result;
        }
        #region 装置番号・ID変換
        /// <summary>
        /// 文字列から装置番号・その他番号をとりだす
        /// </summary>
        /// <param name="value">文字列</param>
        public stEquipmentAndSomeNo GetEquipmentAndNoFromString(string value)
        {
            stEquipmentAndSomeNo returnValue;
            Int16 temp1, temp2;

            /*装置番号チェック*/
            temp1 = 0;
            // Expects "number:number". The part before the first colon must parse as Int16 and lie
            // in 1..192, and the part after it must be positive; each failure sets only that field
            // to -1. "3:12" gives (3, 12), "200:5" gives (-1, 5), "3:" gives (3, -1) and text with
            // no colon gives (-1, -1). A null value throws here.
            int colonIndex = value.IndexOf(':');

            if (colonIndex != -1)
            {
                if (Int16.TryParse(value.Substring(0, colonIndex), out temp1))
                {
                    if (0 < temp1 && temp1 <= 192)
                    {
                        returnValue.equipment = temp1;
                    }
                    else
                    {
                        returnValue.equipment = -1;
                    }
                }
                else
                {
                    returnValue.equipment = -1;
                }
            }
            else
            {
                returnValue.equipment = -1;
            }
            /*その他の番号チェック*/
            temp2 = 0;

            if (colonIndex != -1)
            {
                if (Int16.TryParse(value.Substring(colonIndex + 1), out temp2))
                {
                    if (0 < temp2)
                    {
                        returnValue.otherNo = temp2;
                    }
                    else
                    {
                        returnValue.otherNo = -1;
                    }
                }
                else
                {
                    returnValue.otherNo = -1;
                }
            }
            else
            {
                returnValue.otherNo = -1;
            }
            return returnValue;
        }

        /// <summary>
        /// 文字列から装置番号・その他番号をとりだす
        /// パワープロテクションは装置IDで取得するため、例外処理追加
        /// </summary>
        /// <param name="value">文字列</param>
        public stEquipmentAndSomeNo GetEquipmentAndNoFromStringWithID(string value, DataTable EquipmentDataOfDataSet, string systemName)
        {
            stEquipmentAndSomeNo returnValue;
            // Parses value with the same rules, then finds the row of this system whose id equals
            // the first number and uses that row's ex_id as the equipment number. With no match,
            // the parsed id (possibly -1) is kept instead. The second number is passed through
            // unchanged.
            stIDAndSomeNo temp = this.GetIDAndNoFromString(value);

            DataRow[] foundRows;
            // system_name is quoted with its apostrophes doubled by EscapeFilterValue, and the id
            // is numeric, so it is placed in the filter unquoted.
            foundRows = EquipmentDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + temp.ID.ToString());
            if (foundRows.Count() != 0)
            {
                // Only the first match is used. ex_id must be stored as Int16, because unboxing to
                // short fails for any other type.
                returnValue.equipment = (short)foundRows.ElementAt(0)["ex_id"];
            }
            else
            {
                returnValue.equipment = temp.ID;
            }


            returnValue.otherNo = temp.otherNo;

            return returnValue;
        }

        /// <summary>
        /// 文字列から装置ID・その他番号をとりだす
        /// </summary>
        /// <param name="value">文字列</param>
        public stIDAndSomeNo GetIDAndNoFromString(string value)
        {
            // Uses the same parsing and limits as GetEquipmentAndNoFromString, so the first number
            // becomes ID only when it lies in 1..192 and is -1 otherwise.
            stEquipmentAndSomeNo temp = GetEquipmentAndNoFromString(value);
            stIDAndSomeNo returnValue;
            returnValue.ID = temp.equipment;
            returnValue.otherNo = temp.otherNo;

            return returnValue;
        }

        /// <summary>
        /// The short overloads only format the number with ToString and call the string overload of
        /// the same name.
        /// </summary>
        public short IDtoEquipmentNoConverter(short id, DataTable EquipmentDataOfDataSet, string systemName)
        {
            return IDtoEquipmentNoConverter(id.ToString(), EquipmentDataOfDataSet, systemName);
        }

        public short IDtoEquipmentNoConverter(string id, DataTable EquipmentDataOfDataSet, string systemName)
        {
            DataRow[] foundRows;
            // Returns the ex_id of the first row with this system name and id, or -1 when no row
            // matches. The id text goes into the filter unquoted, so it must be numeric text for
            // DataTable.Select to parse the expression.
            foundRows = EquipmentDataOfDataSet.Select("system_name ='" + EscapeFilterValue(systemName) + "' and id = " + id);
            if (foundRows.Count() != 0)
            {
                return ((short)foundRows.ElementAt(0)["ex_id"]);
            }
            return -1;
        }

        /// <summary>
        /// Formats exId and defers to the string overload below.
        /// </summary>
        public short EquipmentNotoIDConverter(short exId, DataTable EquipmentDataOfDataSet, string systemName)
        {
            return EquipmentNotoIDConverter(exId.ToString(), EquipmentDataOfDataSet, systemName);
        }

        public short EquipmentNotoIDConverter(string exId, DataTable EquipmentDataOfDataSet, string systemName)
        {
            DataRow[] foundRows;
            // Reverse lookup of IDtoEquipmentNoConverter: finds the row by ex_id and returns its
            // id as Int16, or -1 when no row matches.
            foundRows = EquipmentDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "' and ex_id = " + exId);
            if (foundRows.Count() != 0)
            {
                return ((short)foundRows.ElementAt(0)["id"]);
            }
            return -1;
        }

        /// <summary>
        /// Formats staNo and defers to the string overload below.
        /// </summary>
        public string StaNoToIDLineNoConverter(int staNo, DataTable StationDataOfDataSet, string systemName)
        {
            return StaNoToIDLineNoConverter(staNo.ToString(), StationDataOfDataSet, systemName);
        }

        public string StaNoToIDLineNoConverter(string staNo, DataTable StationDataOfDataSet, string systemName)
        {
            DataRow[] foundRows;
            foundRows = StationDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "'");

            foreach (DataRow foundRow in foundRows)
            {
                if (foundRow["sta_no"].ToString() == staNo)
                {
                    short id;
                    byte lineno;
                    String IDLineNo;
                    id = (short)foundRow["id"];
                    // id and line_no must be stored as Int16 and Byte respectively, or these
                    // unboxings throw.
                    lineno = (byte)foundRow["line_no"];
                    IDLineNo = id.ToString() + ':' + lineno.ToString();
                    return IDLineNo;
                }
            }

            return "";
        }

        public int IDLineNoToStaNoConverter(string IDLineNo, DataTable StationDataOfDataSet, string systemName)
        {
            // Parses "id:line" with GetIDAndNoFromString, so an invalid part becomes -1 and
            // matches no row. The sta_no of the first matching row, stored as Int32, is returned,
            // and -1 when no row matches; this reverses StaNoToIDLineNoConverter.
            stIDAndSomeNo temp2 = this.GetIDAndNoFromString(IDLineNo);

            DataRow[] foundRows;

            foundRows = StationDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + temp2.ID.ToString()
                + " and line_no = " + temp2.otherNo.ToString());
            if (foundRows.Count() != 0)
            {
                int staNo;
                staNo = (int)foundRows.ElementAt(0)["sta_no"];
                return staNo;
            }

            return -1;
        }

        /// <summary>
        /// フィルタ式の文字列値に含まれる引用符をエスケープする
        /// </summary>
        /// <param name="value">文字列値</param>
        /// <returns>エスケープ結果</returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubles each apostrophe, the escape DataTable filter strings need inside quotes, so
            // "A'B" becomes "A''B". null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion
        /// <summary>
        /// パスワードを暗号化する関数
        /// </summary>
        /// <param name="password">暗号化する元のパスワード</param>
        /// <param name="key">pp_inf(システム名.cfgファイル)から持ってこようと想定しているkeyワード</param>
        public string PasswordEncorder(string password, string key)
        {
            // Both inputs are limited to 16 characters, and a longer one returns null. Shorter
            // inputs are padded with NUL up to 16 characters in the loop below.
            const int passwordLength = 16;
            if (password.Length > passwordLength || key.Length > passwordLength)
            {
                return null;
            }

            char[] passwordWithLength = new Char[passwordLength];
            char[] keyWithLength = new Char[passwordLength];

            int i;
            for (i = 0; i < passwordLength; i++)
            {
                if (i < password.Length)
                {
                    passwordWithLength[i] = password[i];
                }
                else
                {
                    passwordWithLength[i] = '\0';
                }

                if (i < key.Length)
                {
                    keyWithLength[i] = key[i];
                }
                else
                {
                    keyWithLength[i] = '\0';
                }
            }

            // Each output position takes a password character from a fixed, shuffled position and
            // XORs it with one key character and with the two position indices. Because XOR undoes
            // itself, PasswordDecorder reverses it with the same terms. Lines where the two
            // indices are equal, or where one of them is 0, simply leave that constant out (7 ^ 7
            // is 0).
            Char[] enc_data = new Char[passwordLength];

            //暗号化処理
            enc_data[0] = (char)(passwordWithLength[11] ^ keyWithLength[2] ^ 11 ^ 2);
            enc_data[1] = (char)(passwordWithLength[6] ^ keyWithLength[5] ^ 6 ^ 5);
            enc_data[2] = (char)(passwordWithLength[1] ^ keyWithLength[8] ^ 1 ^ 8);
            enc_data[3] = (char)(passwordWithLength[12] ^ keyWithLength[15] ^ 12 ^ 15);
            enc_data[4] = (char)(passwordWithLength[7] ^ keyWithLength[7] ^ 7 ^ 7);
            enc_data[5] = (char)(passwordWithLength[2] ^ keyWithLength[10] ^ 2 ^ 10);
            enc_data[6] = (char)(passwordWithLength[13] ^ keyWithLength[13] ^ 13 ^ 13);
            enc_data[7] = (char)(passwordWithLength[8] ^ keyWithLength[0] ^ 8);
            enc_data[8] = (char)(passwordWithLength[3] ^ keyWithLength[1] ^ 3 ^ 1);
            enc_data[9] = (char)(passwordWithLength[14] ^ keyWithLength[4] ^ 14 ^ 4);
            enc_data[10] = (char)(passwordWithLength[9] ^ keyWithLength[11] ^ 9 ^ 11);
            enc_data[11] = (char)(passwordWithLength[4] ^ keyWithLength[14] ^ 4 ^ 14);
            enc_data[12] = (char)(passwordWithLength[15] ^ keyWithLength[3] ^ 15 ^ 3);
            enc_data[13] = (char)(passwordWithLength[10] ^ keyWithLength[6] ^ 10 ^ 6);
            enc_data[14] = (char)(passwordWithLength[5] ^ keyWithLength[9] ^ 5 ^ 9);
            enc_data[15] = (char)(passwordWithLength[0] ^ keyWithLength[12] ^ 12);


            // Only the low 8 bits of each encoded character are kept. Four of them are packed
            // big-endian into each Int32, so enc_data[0] becomes the top byte of print_data[0].
            Int32[] print_data = new Int32[4];
            print_data[0] = ((enc_data[0] & 0x00ff) << 24) | ((enc_data[1] & 0x00ff) << 16) | ((enc_data[2] & 0x00ff) << 8) | ((enc_data[3] & 0x00ff));
            print_data[1] = ((enc_data[4] & 0x00ff) << 24) | ((enc_data[5] & 0x00ff) << 16) | ((enc_data[6] & 0x00ff) << 8) | ((enc_data[7] & 0x00ff));
            print_data[2] = ((enc_data[8] & 0x00ff) << 24) | ((enc_data[9] & 0x00ff) << 16) | ((enc_data[10] & 0x00ff) << 8) | ((enc_data[11] & 0x00ff));
            print_data[3] = ((enc_data[12] & 0x00ff) << 24) | ((enc_data[13] & 0x00ff) << 16) | ((enc_data[14] & 0x00ff) << 8) | ((enc_data[15] & 0x00ff));

            // Each Int32 is written as ten zero-padded decimal digits and the four results are
            // concatenated; PasswordDecorder reads them back in 10-character slices.
            string result = string.Format("{0, 10:D10}", print_data[0]) + string.Format("{0, 10:D10}", print_data[1]) + string.Format("{0, 10:D10}", print_data[2]) + string.Format("{0, 10:D10}", print_data[3]);

            return result;
         }

        /// <summary>
        /// 暗号化されたパスワードを復号する
        /// </summary>
        /// <param name="password">暗号化されたパスワード</param>
        /// <param name="key">復号に必要なキーワード</param>
        public string PasswordDecorder(string password, string key)
        {
            const int encPasswordLength = 4 * 10;
            const int passwordLength = 16;
            // Accepts only the 40-character form that PasswordEncorder produces and a key of at
            // most 16 characters, and returns null otherwise.
            if (password.Length != encPasswordLength || key.Length > passwordLength)
            {
                return null;
            }

            string[] passwordWithLength = new String[4];
            Char[] keyWithLength = new Char[passwordLength];
            Char[] encPassword = new Char[passwordLength];
            Int32[] passwords = new Int32[4];

            int i;
            for (i = 0; i < 4; i++)
            {
                // Each 10-character slice must parse as an Int32, or null is returned. The four
                // values are then split back into bytes, top byte first, mirroring the packing in
                // PasswordEncorder.
                passwordWithLength[i] = password.Substring(10 * i, 10);

                if (!int.TryParse(passwordWithLength[i], out passwords[i]))
                {
                    return null;//数値変換できない場合にはエラー
                }
            }

            // The key is padded with NUL exactly as in PasswordEncorder, so the same XOR terms
            // line up.
            for (i = 0; i < passwordLength; i++)
            {
                if (i < key.Length)
                {
                    keyWithLength[i] = key[i];
                }
                else
                {
                    keyWithLength[i] = '\0';
                }
            }

            // パスワードからchar型の配列へ変換
            encPassword[0] = (char)((passwords[0] >> 24) & 0x00ff);
            encPassword[1] = (char)((passwords[0] >> 16) & 0x00ff);
            encPassword[2] = (char)((passwords[0] >>  8) & 0x00ff);
            encPassword[3] = (char)((passwords[0]      ) & 0x00ff);
            encPassword[4] = (char)((passwords[1] >> 24) & 0x00ff);
            encPassword[5] = (char)((passwords[1] >> 16) & 0x00ff);
            encPassword[6] = (char)((passwords[1] >>  8) & 0x00ff);
            encPassword[7] = (char)((passwords[1]      ) & 0x00ff);
            encPassword[8] = (char)((passwords[2] >> 24) & 0x00ff);
            encPassword[9] = (char)((passwords[2] >> 16) & 0x00ff);
            encPassword[10] = (char)((passwords[2] >>  8) & 0x00ff);
            encPassword[11] = (char)((passwords[2]      ) & 0x00ff);
            encPassword[12] = (char)((passwords[3] >> 24) & 0x00ff);
            encPassword[13] = (char)((passwords[3] >> 16) & 0x00ff);
            encPassword[14] = (char)((passwords[3] >>  8) & 0x00ff);
            encPassword[15] = (char)((passwords[3]      ) & 0x00ff);

            //復号処理
            char[] dCrypt = new Char[passwordLength];

            // Each line reverses one encoder line. dCrypt[11] takes encPassword[0] because the
            // encoder put password[11] there, and XORing the same key character and indices again
            // cancels them.
            dCrypt[0] = (char)(encPassword[15] ^ keyWithLength[12] ^ 12);
            dCrypt[1] = (char)(encPassword[2] ^ keyWithLength[8] ^ 1 ^ 8);
            dCrypt[2] = (char)(encPassword[5] ^ keyWithLength[10] ^ 2 ^ 10);
            dCrypt[3] = (char)(encPassword[8] ^ keyWithLength[1] ^ 3 ^ 1);
            dCrypt[4] = (char)(encPassword[11] ^ keyWithLength[14] ^ 4 ^ 14);
            dCrypt[5] = (char)(encPassword[14] ^ keyWithLength[9] ^ 5 ^ 9);
            dCrypt[6] = (char)(encPassword[1] ^ keyWithLength[5] ^ 6 ^ 5);
            dCrypt[7] = (char)(encPassword[4] ^ keyWithLength[7] ^ 7 ^ 7);
            dCrypt[8] = (char)(encPassword[7] ^ keyWithLength[0] ^ 8);
            dCrypt[9] = (char)(encPassword[10] ^ keyWithLength[11] ^ 9 ^ 11);
            dCrypt[10] = (char)(encPassword[13] ^ keyWithLength[6] ^ 10 ^ 6);
            dCrypt[11] = (char)(encPassword[0] ^ keyWithLength[2] ^ 11 ^ 2);
            dCrypt[12] = (char)(encPassword[3] ^ keyWithLength[15] ^ 12 ^ 15);
            dCrypt[13] = (char)(encPassword[6] ^ keyWithLength[13] ^ 13 ^ 13);
            dCrypt[14] = (char)(encPassword[9] ^ keyWithLength[4] ^ 14 ^ 4);
            dCrypt[15] = (char)(encPassword[12] ^ keyWithLength[3] ^ 15 ^ 3);

            //char型の配列から、string型へ変換
            string result = "";

            // The NUL padding added during encoding ends the text, so the password comes back at
            // its original length. A NUL inside the password would also cut it short at that
            // point.
            for (i = 0; i < passwordLength; i++)
            {
                if (dCrypt[i] == 0)
                {
                    break;
                }
                result = result + dCrypt[i];
            }

            return result;
        }

        #region 半角カナ全角カナ変換
        /// <summary>
        /// ひらがなかどうか判定する関数
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <returns>判定結果</returns>
        public bool IsHiragana(string str)
        {
            // The * quantifier lets an empty string match, so "" returns true here and in the two
            // checks below. Callers pass one character at a time.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^\p{IsHiragana}*$");
        }

        /// <summary>
        /// カタカナかどうか判定する関数
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <returns>判定結果</returns>
        public bool IsKatakana(string str)
        {
            // Matches only the Katakana Unicode block, so half-width katakana, which lies outside
            // that block, is not matched.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^\p{IsKatakana}*$");
        }

        /// <summary>
        /// 漢字かどうか判定する関数
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <returns>判定結果</returns>
        public bool IsKanji(string str)
        {
            // Matches only the CJK Unified Ideographs block, so ideographs in the extension blocks
            // are not matched.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^\p{IsCJKUnifiedIdeographs}*$");
        }

        public string ConvertWideToNarrow(string data)
        {
            try
            {
                // StrConv with VbStrConv.Narrow and locale ID 1041 turns full-width characters
                // into their half-width forms. On any exception the message is shown in a
                // MessageBox and an empty string is returned, so callers then see no characters at
                // all.
                return Microsoft.VisualBasic.Strings.StrConv(data, Microsoft.VisualBasic.VbStrConv.Narrow, 1041);
            }
            catch (Exception e)
            {
                //変換に失敗した場合には空文字を返す
                MessageBox.Show(e.Message);
                return "";
            }
        }

        public string CheckWideString(string data)
        {
            string resultString = "";
            // Narrows the text first, then keeps each character that is neither hiragana nor
            // kanji, so "Ａ1漢" becomes "A1".
            string checkString = ConvertWideToNarrow(data);
            for (int i = 0; i < checkString.Length; i++)
            {
                if (!IsHiragana(checkString.Substring(i, 1)) && !IsKanji(checkString.Substring(i, 1)))
                {
                    resultString += checkString.Substring(i, 1);
                }
            }
            return resultString;
        }
        
        public string CheckWideString_eisuu(string data)
        {
            string resultString = "";
            string checkString = ConvertWideToNarrow(data);
            for (int i = 0; i < checkString.Length; i++)
            {
                // Also drops katakana, plus the half-width katakana range U+FF65 to U+FF9F, which
                // lies outside the IsKatakana block. Only characters outside hiragana, katakana
                // and kanji remain.
                if (!IsHiragana(checkString.Substring(i, 1)) && !IsKatakana(checkString.Substring(i, 1))
                    && !(checkString[i] >= '\uFF65' && checkString[i] <= '\uFF9F')
                    && !IsKanji(checkString.Substring(i, 1)))
                {
                    resultString += checkString.Substring(i, 1);
                }
            }
            return resultString;
        }
        #endregion

        /// <summary>
        /// 文字チェック
        /// </summary>
        /// <param name="value">文字列</param>
        /// <param name="charMode">文字のモード</param>
        /// <returns>チェック結果</returns>
        public string CheckCharacters(string value, Mode charMode)
        {
            string retString = "";
            Int16 retInt16;

            // Returns value unchanged when it passes the chosen rule and an empty string when it
            // fails, so an empty result also means rejection.
            switch (charMode)
            {
                case Mode.NUMBER:
                    {
                        int i;
                        /*数値のチェック*/
                        for (i = 0; i < value.Length; i++)
                        {
                            // Each character is parsed on its own, so only digits pass: "123" is
                            // kept, while "12a" and "-1" return an empty string.
                            if (!Int16.TryParse(value.Substring(i, 1), out retInt16))
                            {
                                return retString;
                            }
                        }
                        // An empty value passes the loop and is returned as it is.
                        retString = value;
                        break;
                    }
                case Mode.STRING:
                    {
                        /*NGの文字配列*/
                        char[] wrongChar = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
                        // Rejects any value that contains a character Windows forbids in file
                        // names, so "a/b" returns an empty string.
                        if (value.IndexOfAny(wrongChar) == -1)
                        {
                            retString = value;
                        }
                        break;
                    }
                default:
                    {
                        retString = value;
                        break;
                    }
            }
            return retString;
        }

        /// <summary>
        /// CFGファイルからシステム名を取り出す
        /// </summary>
        /// <param name="fileName">ファイルへのパス</param>
        /// <returns>システム名</returns>
        public string GetSystemNameFromCFGFile(string fileName)
        {
            string returnString = string.Empty;
            StreamReader streamReader = new StreamReader(fileName);
            if (streamReader != null)
            {
                string tempString = string.Empty;
                // Reads line by line until the first line that starts with SYSTEM_NAME in any
                // letter case. The 11-character keyword and one separator character after it are
                // cut off, so "SYSTEM_NAME=ABC" gives "ABC". With no such line, an empty string is
                // returned.
                while (streamReader.Peek() >= 0)
                {
                    tempString = streamReader.ReadLine();
                    if (tempString.ToUpper().StartsWith("SYSTEM_NAME"))
                    {
                        returnString = tempString.Substring(12);
                        break;
                    }
                }
                streamReader.Close();
            }
            return returnString;
        }
    }
}
