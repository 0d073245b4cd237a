/*
 * Assorted application helpers with no shared state: shortening text to a pixel width, generating
 * numbered unique names, finding the innermost active control, guessing the text encoding of raw
 * bytes, listing image file types through GDI+ and the designer image editor, converting between
 * absolute and relative paths, force-deleting a directory tree, and password-based AES encryption
 * of byte arrays, streams and strings. Every encryption method gets its key and IV from
 * GenerateKeyFromPassword. Data encrypted by one overload therefore decrypts with the matching
 * decrypt overload and the same password. Nothing is cached between calls.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace DalvaNo
{
    public static class COMiscUtils
    {
        // 文字列を指定の長さに収める関数
        public static string AdjustStringForLength(Graphics grfx, string str, Font font, int length)
        {
            // Strings of two characters or fewer are returned whole. This also ends the recursion
            // below, even when such a string still does not fit.
            if (str.Length <= 2)
            {
                return str;
            }

            float width = grfx.MeasureString(str, font).Width;

            // A string fits only when its measured width is strictly less than length, which is
            // compared in the units MeasureString returns.
            if (width < length)
            {
                return str;
            }
            else
            {
                // Drops two characters and adds one ellipsis, a net loss of one character per
                // call, and keeps a single trailing ellipsis: "abcdef" becomes "abcd…", then
                // "abc…". The string is measured once per character removed.
                string temp = str.Remove(str.Length - 2, 2);
                temp += "…";
                return AdjustStringForLength(grfx, temp, font, length);// 文字数を減らして再帰呼び出し
            }
        }

        public static string GenerateUniqueString(string baseName)
        {
            // Only the part after the last underscore is examined, and only when at least one
            // character follows that underscore; "item" and "item_" both fall through to appending
            // "_0".
            int underScoreIndex = baseName.LastIndexOf("_");
            if (underScoreIndex >= 0 && underScoreIndex < baseName.Length - 1)
            { // "_"文字以降が数字ならインデックスをインクリメントして返す
                int i;
                for (i = underScoreIndex + 1; i < baseName.Length; i++)
                {
                    // Any non-digit in the suffix means it is not a counter, so "_0" is appended
                    // instead: "item_a1" becomes "item_a1_0".
                    if (baseName[i] < '0' || baseName[i] > '9')
                    {
                        return baseName + "_0";
                    }
                }

                string numString = baseName.Substring(underScoreIndex + 1);
                // BigInteger lets a digit run longer than any fixed integer type be incremented
                // without overflow.
                BigInteger num = BigInteger.Parse(numString);
                num++;

                // The D format pads to the original digit count and so keeps leading zeros:
                // "item_07" becomes "item_08", while "item_99" grows to "item_100".
                string format = "{0:D" + numString.Length.ToString() + "}";
                return baseName.Substring(0, underScoreIndex + 1) + string.Format(format, num);
            }
            else
            {
                return baseName + "_0";
            }
        }

        public static string GenerateUniqueString(string baseName, Func<string, bool> compProc)
        {
            // The first candidate is baseName itself, unchanged.
            string str = baseName;
            // compProc answers whether a name is already taken. Each taken name is bumped once
            // more, so "a" tries "a_0", then "a_1", and so on, until compProc returns false.
            while (compProc.Invoke(str))
            {
                str = GenerateUniqueString(str);
            }
            return str;
        }

        public static Control GetEndActiveControl(Control control)
        {
            // Scans the children in order and returns at the first one whose container reports an
            // active control other than the control passed in, so at most one branch is followed.
            foreach (Control subControl in control.Controls)
            {
                IContainerControl container = subControl.GetContainerControl();
                if (container != null)
                {
                    Control subActiveControl = container.ActiveControl;
                    // Skipping the control itself stops the recursion from calling itself on the
                    // same control endlessly when its container names it as active.
                    if (subActiveControl != control)
                    {
                        if (subActiveControl != null)
                        {
                            Control result = GetEndActiveControl(subActiveControl);
                            // A null result means the active control has no deeper active
                            // descendant, so that control is the end of the chain.
                            if (result == null)
                            {
                                return subActiveControl;
                            }
                            return result;
                        }
                    }
                }
            }
            // Null when no child leads to an active control; the control passed in is never
            // returned itself.
            return null;
        }


        // byte値から文字コードを判定
        public static Encoding GetCodeFrom(byte[] bytes)
        {
            // Runs its checks in a fixed order, and the first match returns: binary bytes and
            // UTF-16LE, plain ASCII, escape sequences, then tallies of multibyte patterns. Null
            // means the data looked binary or no encoding won.
            Int32 iLen = bytes.Length;
            Byte c1, c2, c3, c4;
            Boolean isBinary = false;
            Boolean isASCII;
        
            // バイナリファイルかどうか判定
            for (Int32 i = 0; i < iLen; i++)
            {
                c1 = bytes[i];
                // These control bytes are taken as a sign of binary data, but the scan goes on so
                // that a later UTF-16LE pattern can still be found.
                if (
                   // 改行記号でないコントロールコード
                   (c1 <= 0x06 || c1 == 0x7F || c1 == 0xFF)
                )
                {
                    isBinary = true;
                    // A zero byte followed by a byte at or below 0x7F returns UTF-16LE at once,
                    // even after other binary markers were seen. A lone zero in the last position
                    // cannot match and leaves the data binary.
                    if (
                       // UTF-16LE）
                       c1 == 0x00 && i < iLen - 1 && bytes[i + 1] <= 0x7F
                    )
                    {
                        return Encoding.Unicode;
                    }
                }
            }
            // Binary markers with no UTF-16LE pair give null, meaning no text encoding.
            if (isBinary) { return null; }

            isASCII = true;
            for (Int32 i = 0; i < iLen; i++)
            {
                c1 = bytes[i];
                // An empty array passes this loop untouched and is reported as ASCII, as is any
                // data without ESC or a byte of 0x80 or higher.
                if (c1 == 0x1B || 0x80 <= c1) { isASCII = false; break; }
            }
            if (isASCII)
            {
                return Encoding.ASCII;
            }

            // 文字コード判定
            for (Int32 i = 0; i < iLen - 2; i++)
            {
                // Each step reads three bytes, so data shorter than three bytes skips this scan;
                // each recognized escape sequence returns code page 50220 at once.
                c1 = bytes[i];
                c2 = bytes[i + 1];
                c3 = bytes[i + 2];
                // ISO-2022-JP
                if (c1 == 0x1B)
                {
                    if (c2 == 0x24 && c3 == 0x40)
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    else if (c2 == 0x24 && c3 == 0x42)
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    else if (c2 == 0x28)
                    {
                        if (c3 == 0x42 || c3 == 0x4A) // (B or (J
                        {
                            return Encoding.GetEncoding(50220);
                        }
                    }
                    if (c2 == 0x28 && c3 == 0x49)
                    {
                        return Encoding.GetEncoding(50220);
                    }

                    // The four-byte and six-byte sequences are checked only when enough bytes
                    // remain, so an escape near the end of the data never reads past the array.
                    if (i < iLen - 3)
                    {
                        c4 = bytes[i + 3];
                        if (c2 == 0x24 && c3 == 0x28 && c4 == 0x44)
                        {
                            return Encoding.GetEncoding(50220);
                        }
                        else if (i < iLen - 5 && c2 == 0x26 && c3 == 0x40 && c4 == 0x1B && bytes[i + 4] == 0x24 && bytes[i + 5] == 0x42)
                        { // ESC 0x26 0x40 ESC 0x24 0x42（ＪＩＳ ｘ ０２０８-１９９０）
                            return Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            // Shift_JIS等は16bit、Ext_SJISは24bitで判定
            Int32 isSJIS = 0;
            // Each tally counts the bytes that fit one encoding's multibyte patterns. Within a
            // pass, a matched sequence is skipped so its bytes are counted once. The passes are
            // independent, so the same bytes can score for several encodings.
            Int32 isEUC = 0;
            Int32 isUTF8 = 0;

            for (int i = 0; i < iLen - 1; i++)
            {
                c1 = bytes[i];
                c2 = bytes[i + 1];
                if (
                   ((0x81 <= c1 && c1 <= 0x9F) || (0xE0 <= c1 && c1 <= 0xFC)) &&
                   ((0x40 <= c2 && c2 <= 0x7E) || (0x80 <= c2 && c2 <= 0xFC))
                )
                {
                    // The extra i++ consumes the second byte of the matched pair.
                    isSJIS += 2; i++;
                }
            }
            for (int i = 0; i < iLen - 1; i++)
            {
                c1 = bytes[i];
                c2 = bytes[i + 1];
                if (
                   (((0xA1 <= c1 && c1 <= 0xFE) &&
                   (0xA1 <= c2 && c2 <= 0xFE)) || (c1 == 0x8E && (0xA1 <= c2 && c2 <= 0xDF)))
                )
                {
                    isEUC += 2; i++;
                }
                else if (i < iLen - 2)
                {
                    c3 = bytes[i + 2];
                    if (c1 == 0x8F && (0xA1 <= c2 && c2 <= 0xFE) &&
                        (0xA1 <= c3 && c3 <= 0xFE))
                    {
                        // Three-byte sequences starting with 0x8F are tried only when the two-byte
                        // test fails and a third byte exists.
                        isEUC += 3; i += 2;
                    }
                }
            }
            for (int i = 0; i < iLen - 1; i++)
            {
                c1 = bytes[i];
                c2 = bytes[i + 1];
                if ((0xC0 <= c1 && c1 <= 0xDF) && (0x80 <= c2 && c2 <= 0xBF))
                { // UTF-8
                    isUTF8 += 2; i++;
                }
                else if (i < iLen - 2)
                {
                    c3 = bytes[i + 2];
                    if ((0xE0 <= c1 && c1 <= 0xEF) && (0x80 <= c2 && c2 <= 0xBF) &&
                        (0x80 <= c3 && c3 <= 0xBF))
                    { // UTF-8
                        // Example: E3 81 82 scores 2 in the first tally, because E3 81 fits its
                        // pair pattern, 0 in the second and 3 here, so the final comparison picks
                        // UTF-8.
                        isUTF8 += 3; i += 2;
                    }
                }
            }
            // 出現バイト数で判定
            if (isEUC > isSJIS && isEUC > isUTF8)
            {
                return Encoding.GetEncoding(51932);
            }
            else if (isSJIS > isEUC && isSJIS > isUTF8)
            {
                return Encoding.GetEncoding(932);
            }
            else if (isUTF8 > isEUC && isUTF8 > isSJIS)
            {
                return Encoding.UTF8;
            }
            // A tally must beat both others strictly; equal top scores, including all zeros, end
            // here with null.
            return null;
        }

        ///////////////////////////////////////////////////////////////////

        private class tempImageEditor : ImageEditor
        {
            /// <summary>
            /// Subclassing ImageEditor gives access to its protected helpers; CreateFilterEntry
            /// builds open-file filter text from this editor's description and extensions.
            /// </summary>
            public string GetFilterEntry()
            {
                return CreateFilterEntry(this);
            }

            public string[] GetExts()
            {
                return GetExtensions();
            }
        }

        ///////////////////////////////////////////////////////////////////

        public static string GetImageFileFilter()
        {
            var imageEditor = new tempImageEditor();
            return imageEditor.GetFilterEntry();
        }

        // 画像拡張子群取得
        public static string[] GetImageExtentions()
        {
            var imageEditor = new tempImageEditor();
            return imageEditor.GetExts();
        }

        public static bool IsImageFile(string filePath)
        {
            // Path.GetExtension includes the leading dot, such as ".png", and a path with no
            // extension gives an empty string, which is rejected first. The extension is then
            // matched, lowercased, as a substring of each decoder's pattern list, such as
            // "*.BMP;*.DIB".
            string fileExtension = Path.GetExtension(filePath);
            if (fileExtension.Equals(string.Empty))
            {
                return false;
            }
            return Array.Exists(ImageCodecInfo.GetImageDecoders(),
                ci => { return ci.FilenameExtension.ToLower().Contains(fileExtension.ToLower()); });
        }

        // バックスラッシュは変換できないので、スラッシュ＞バックスラッシュの順で変換する
        public static string AbsolutePathToRelativePath(string basePath, string absPath)
        {
            Uri baseUri = new Uri(basePath);
            Uri target = new Uri(absPath);
            // Both paths become file URIs, and MakeRelativeUri works in URI terms. A base without
            // a trailing separator is treated as a file, so the result is relative to its folder:
            // base C:\a\b\doc.txt and target C:\a\c\img.png give "../c/img.png". Unescaping turns
            // sequences such as %20 back into spaces. The slashes then become backslashes, giving
            // ..\c\img.png.
            return Uri.UnescapeDataString(baseUri.MakeRelativeUri(target).ToString()).Replace("/", "\\");
        }
        public static string RelativePathToAbsolutePath(string basePath, string relativePath)
        {
            // Resolving against the base URI follows the same folder rule, so "../c/img.png"
            // against C:\a\b\doc.txt gives C:\a\c\img.png. LocalPath returns it as an unescaped
            // file system path.
            Uri relativeUri = new Uri(new Uri(basePath), relativePath);
            string path = relativeUri.LocalPath;
            path.Replace("/", "\\");

            return path;
        }

        // 指定したパスを持つ削除対象ディレクトリに読み取り専用ファイルが存在すると削除できないので
        // 再帰的に全ての読み取り専用属性を解除してから削除を指示するように変更
        public static void DeleteDirectoryForce(string dir)
        {
            // Declared as null first so the lambda can call itself through this variable when it
            // recurses into subdirectories.
            Action<DirectoryInfo> RemoveReadonlyAttribute = null;
            RemoveReadonlyAttribute = (dirInfo) => {
                if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // Assigning Normal replaces every attribute, so flags such as hidden are
                    // cleared along with read-only.
                    dirInfo.Attributes = FileAttributes.Normal;
                }
                // ファイルの属性を削除
                foreach (FileInfo f in dirInfo.GetFiles())
                {
                    if ((f.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        f.Attributes = FileAttributes.Normal;
                    }
                }

                // 再帰
                foreach (DirectoryInfo d in dirInfo.GetDirectories())
                {
                    RemoveReadonlyAttribute(d);
                }
            };

            DirectoryInfo di = new DirectoryInfo(dir);
            RemoveReadonlyAttribute(di);
            // The recursive delete starts only after the whole tree has been walked, so an error
            // while reading a subdirectory throws before anything is deleted.
            di.Delete(true);
        }

        ///////////////////////////////////////////////////////////////////
        // 暗号化処理
        // AES 256bit / PBKDF2 lv.1001
        // 暗号化後のバイトサイズは、パディング処理、BlockSize(=128)の加算される
        // 事前にバイトサイズを確保しておくこと

        public static byte[] EncryptData(byte[] source, int sourceLength, string password)
        {
            using RijndaelManaged rm = new RijndaelManaged();
            // RijndaelManaged defaults to a 256-bit key and a 128-bit block, so the derived key is
            // 32 bytes and the IV 16. Both are assigned before CreateEncryptor, which uses the
            // current values.
            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(password, rm.KeySize, out key, rm.BlockSize, out iv);

            rm.Key = key;
            rm.IV = iv;

            using ICryptoTransform encryptor = rm.CreateEncryptor();
            // With the default PKCS7 padding, the output rounds up to the next whole 16-byte
            // block, and a full extra block is added when the input is already aligned: 20 bytes
            // give 32, and 32 give 48. Only the first sourceLength bytes of source are read.
            return encryptor.TransformFinalBlock(source, 0, sourceLength);
        }

        public static void EncryptData(Stream srcStream, Stream dstStream, string password)
        {
            using RijndaelManaged rm = new RijndaelManaged();
            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(password, rm.KeySize, out key, rm.BlockSize, out iv);

            rm.Key = key;
            rm.IV = iv;

            using ICryptoTransform encryptor = rm.CreateEncryptor();

            // In Read mode the CryptoStream pulls plaintext from srcStream, and CopyTo writes the
            // ciphertext to dstStream. Disposing the CryptoStream also closes srcStream; dstStream
            // stays open.
            using (CryptoStream cs = new CryptoStream(srcStream, encryptor, CryptoStreamMode.Read))
            {
                cs.CopyTo(dstStream);
            }
        }

        public static byte[] DecryptData(byte[] source, int sourceLength, string password)
        {
            using RijndaelManaged rm = new RijndaelManaged();

            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(password, rm.KeySize, out key, rm.BlockSize, out iv);

            rm.Key = key;
            rm.IV = iv;

            using ICryptoTransform decryptor = rm.CreateDecryptor();

            // Needs the same password, and so the same key and IV, as encryption. The padding is
            // stripped, so the result can be shorter than sourceLength. A wrong password usually
            // fails the padding check with a CryptographicException.
            return decryptor.TransformFinalBlock(source, 0, sourceLength);
        }

        public static void DecryptData(Stream srcStream, Stream dstStream, string password)
        {
            using RijndaelManaged rm = new RijndaelManaged();

            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(password, rm.KeySize, out key, rm.BlockSize, out iv);

            rm.Key = key;
            rm.IV = iv;

            using ICryptoTransform decryptor = rm.CreateDecryptor();
            // Same pull-through pattern as the encrypting stream overload; the padding is removed
            // when the end of the source is reached.
            using (CryptoStream cs = new CryptoStream(srcStream, decryptor, CryptoStreamMode.Read))
            {
                cs.CopyTo(dstStream);
            }
        }

        public static string EncryptString(string sourceString, string password)
        {
            using RijndaelManaged rm = new RijndaelManaged();
            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(password, rm.KeySize, out key, rm.BlockSize, out iv);

            rm.Key = key;
            rm.IV = iv;

            byte[] source = Encoding.UTF8.GetBytes(sourceString);
            using ICryptoTransform encryptor = rm.CreateEncryptor();
            byte[] dest = encryptor.TransformFinalBlock(source, 0, source.Length);

            // Base64 lets the binary ciphertext be stored as text; DecryptString reverses it.
            return Convert.ToBase64String(dest);
        }

        public static string DecryptString(string sourceString, string password)
        {
            using RijndaelManaged rm = new RijndaelManaged();
            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(password, rm.KeySize, out key, rm.BlockSize, out iv);

            rm.Key = key;
            rm.IV = iv;

            // Expects the Base64 that EncryptString produces; text that is not valid Base64 throws
            // FormatException before any decryption starts.
            byte[] source = Convert.FromBase64String(sourceString);
            using ICryptoTransform decryptor = rm.CreateDecryptor();
            byte[] dest = decryptor.TransformFinalBlock(source, 0, source.Length);

            // UTF-8 decoding mirrors the encoding used in EncryptString.
            return Encoding.UTF8.GetString(dest);
        }

        private static void GenerateKeyFromPassword(string password, int keySize, out byte[] key, int blockSize, out byte[] iv)
        {
            // A fixed salt makes the derivation deterministic: one password gives the same key and
            // IV on every call, which lets separate encrypt and decrypt calls agree.
            byte[] salt = Encoding.UTF8.GetBytes("saltは必ず8バイト以上らしい");

            using Rfc2898DeriveBytes rdb = new Rfc2898DeriveBytes(password, salt);
            rdb.IterationCount = 1001;
            // keySize/8 turns bits into bytes (256/8 = 32). The key and IV come from consecutive
            // output of one PBKDF2 instance, so the IV is the bytes after the key, and this order
            // must stay the same for both directions.
            key = rdb.GetBytes(keySize / 8);
            iv = rdb.GetBytes(blockSize / 8);
        }
    }
}
