/*
 * Converts between the text form of OPOS data strings and raw bytes or Unicode text.
 * BinaryConverter holds a conversion mode (None, Nibble or BCD) that DecodeToBinary,
 * DecodeToString and Encode apply: Nibble uses two characters per byte, BCD three decimal digits
 * per byte, and None one character per byte. The constructor reads a force-Unicode setting from an
 * environment variable and the system ANSI code page from the registry; together these decide
 * whether DecodeSBCSorDBCSToUnicodeString and Encode reinterpret text through a code page.
 * decodeToUnicodeUsingCodePage picks the encoding from custom Encoding types, then the framework,
 * then fallback tables that setDeviceName loads, so setDeviceName should run before decoding
 * depends on those tables.
 */
using System;
using ibm.pos.serviceobjects.constants;
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.exceptions;
using System.Text;
using Microsoft.Win32;

namespace COMProxy
{
    /// <summary>
    /// Thrown when a conversion mode outside None, Nibble and BCD is set, or when input length or
    /// characters don't fit the active mode.
    /// </summary>
    [ComVisible(false)]
    internal sealed class BinaryConverterException : PointOfServiceException
    {
        public BinaryConverterException() : base(106) { }
    }

    /// <summary>
    /// Marks the assembly that holds the custom encodings (Encoding types named "Cp" + code page).
    /// </summary>
    [ComVisible(false)]
    internal abstract class CustomEncoding : Encoding
    {
    }

    /// <summary>
    /// Holds per-instance state: the conversion mode, the force-Unicode choice, the ANSI code page
    /// and the device's fallback code-page tables. Each decode and encode call reads this state.
    /// </summary>
    [ComVisible(false)]
    internal sealed class BinaryConverter
    {
        /// <summary>
        /// Starts as None. It changes only through the BinaryConversion setter, which rejects
        /// unknown values.
        /// </summary>
        private OPOS_BinaryConversion conversionMode;
        public TraceLogger traceLogger;
        /// <summary>
        /// Fixed by the constructor from AIP_OPOS_FORCE_UNICODE; nothing else in the class
        /// reassigns it.
        /// </summary>
        private ForceUnicodeEnum forceUnicode;
        /// <summary>
        /// The ANSI code page read from the registry. Under MARSHALL it is compared with the device
        /// code page and used to re-encode text.
        /// </summary>
        private int ACP;
        private string deviceName;

        /// <summary>
        /// Maps a code-page number (as a string) to another code page that the framework can load.
        /// It stays empty until setDeviceName fills it.
        /// </summary>
        private System.Collections.Hashtable predefinedHash = new System.Collections.Hashtable();
        /// <summary>
        /// Per-device string values read from the registry; decodeToUnicodeUsingCodePage consults
        /// it before predefinedHash, so registry entries take precedence.
        /// </summary>
        private System.Collections.Hashtable registryHash = new System.Collections.Hashtable();

        /// <summary>
        /// NO always narrows characters to bytes and decodes them with the device code page. YES
        /// passes text through unchanged. MARSHALL, the default, re-encodes through the ANSI code
        /// page when it differs from the device's.
        /// </summary>
        private enum ForceUnicodeEnum {NO,MARSHALL,YES};

        public BinaryConverter(TraceLogger traceLogger)
        {
            this.traceLogger = traceLogger;

            conversionMode = OPOS_BinaryConversion.None;
            String forceUnicodeEnvVar = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_UNICODE");

            if(traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"BinaryConverter", "AIP_OPOS_FORCE_UNICODE="+forceUnicodeEnvVar);
            }

            // MARSHALL is kept unless the variable is YES/ON or NO/OFF, compared
            // case-insensitively; unset or any other value leaves the default.
            this.forceUnicode = ForceUnicodeEnum.MARSHALL ;
            if(forceUnicodeEnvVar != null)
            {
                if(String.Compare(forceUnicodeEnvVar,"YES",true) == 0 ||
                    String.Compare(forceUnicodeEnvVar,"ON",true) == 0)
                {
                    this.forceUnicode = ForceUnicodeEnum.YES;
                }
                else if(String.Compare(forceUnicodeEnvVar,"NO",true) == 0 ||
                    String.Compare(forceUnicodeEnvVar,"OFF",true) == 0)
                {
                    this.forceUnicode = ForceUnicodeEnum.NO;
                }

            }

            // The ACP value is stored as a string and converted to int, e.g. "1252" becomes 1252.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Control\\Nls\\Codepage");
            this.ACP = Convert.ToInt32((string)rk.GetValue("ACP"));
            if(traceLogger.isActive())
            {
                this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"BinaryConverter", "CodePage set at HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Nls\\CodePage\\ACP = "+this.ACP);
            }

        }

        public OPOS_BinaryConversion BinaryConversion
        {
            get 
            { 
                return conversionMode;
            }
            set 
            {
                // Only the three listed modes are accepted; any other value throws and leaves the
                // current mode unchanged.
                switch(value)
                {
                    case OPOS_BinaryConversion.None:
                    case OPOS_BinaryConversion.Nibble:
                    case OPOS_BinaryConversion.BCD:
                        conversionMode = value;
                        break;
                    default:
                        throw new BinaryConverterException();
                }
            }
        }
        /// <summary>
        /// Turns the text form back into bytes according to conversionMode. A null input returns
        /// null instead of throwing.
        /// </summary>
        public byte[] DecodeToBinary(string text)
        {
            byte[] bytes;
            if(text == null)
            {
                if(traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DecodeToBinary", "string is null, returning null");
                }
                return null;
            }
								
            char[] textArr = text.ToCharArray();
								
            switch(conversionMode)
            {
                // Each character becomes one byte by keeping only its low 8 bits.
                case OPOS_BinaryConversion.None:{
                    bytes = new byte[text.Length];
								
                    for (int i=0; i<textArr.GetLength(0); i++) {
                        bytes[i]=(byte)textArr[i];
                    }
                    break;}					
                case  OPOS_BinaryConversion.Nibble:{
                    // Nibble text needs an even length, because each pair of characters makes one
                    // byte.
                    if ((text.Length %2) != 0) {
                        throw new BinaryConverterException();
                    }
                    bytes=new byte[text.Length /2];
								
                    for (int i=0; i< textArr.GetLength(0); i +=2) {
                        // The high nibble is the first character minus 0x30, and the low nibble is
                        // the second character minus 0x30. For example, "4?" gives (4 << 4) | 0x0F
                        // = 0x4F, which matches what Encode produces for 0x4F.
                        bytes[i /2] = (byte) (((byte)(textArr[i] -0x30)) << 4) ;
                        bytes[i /2] |=  (byte) ((byte)textArr[i+1] -0x30) ;
                    }
                    break;}
                // Any mode other than None and Nibble is handled as BCD, with three characters per
                // byte.
                case OPOS_BinaryConversion.BCD:
                default:{
                    if ((text.Length % 3) != 0)
                    {
                        throw new BinaryConverterException();
                    }
                    bytes = new byte[text.Length / 3];
								
                    for (int i = 0; i < textArr.GetLength(0); i +=3) 
                    {
                        // A leading space in the first or second position counts as '0', so " 65"
                        // reads as 065. A space in the third position is rejected by the check
                        // below.
                        if (textArr[i] == ' ') {textArr[i] = '0';}
                        if (textArr[i+1] == ' ') {textArr[i+1] = '0';}						
                        if (textArr[i]<'0' || textArr[i]>'9' ||
                            textArr[i+1]<'0' || textArr[i+1]>'9' ||
                            textArr[i+2]<'0' || textArr[i+2]>'9') {
                            throw new BinaryConverterException();
                        }
                        // The three digits form a decimal number, e.g. "200" gives 2*100 + 0*10 +
                        // 0 = 200.
                        bytes[i /3] = (byte)((textArr[i] -0x30) * 100 +
                            (textArr[i+1] -0x30) *10 +
                            (textArr[i+2] -0x30));
                    }
                    break;}
            }
            return bytes;
        }
        /// <summary>
        /// Same decoding as DecodeToBinary, but it produces characters instead of bytes. In None
        /// mode the text is returned unchanged rather than narrowed to bytes.
        /// </summary>
        public string DecodeToString(string text)
        {
            if(text == null)
            {
                if(traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DecodeToString", "string is null, returning null");
                }
                return null;
            }
            if(conversionMode == OPOS_BinaryConversion.None)
            {
                return text;
            }
								
            char[] textArr = text.ToCharArray();
            char[] chars;

            switch(conversionMode)
            {					
                // Each pair of characters gives one char made of two nibbles, as in
                // DecodeToBinary.
                case  OPOS_BinaryConversion.Nibble:{
                    if ((text.Length %2) != 0) {
                        throw new BinaryConverterException();
                    }
                    chars=new char[text.Length /2];
								
                    for (int i=0; i< textArr.GetLength(0); i +=2) {
                        chars[i /2] = (char) (((char)(textArr[i] -0x30)) << 4) ;				  
                        chars[i /2] |=  (char)((char)(textArr[i+1] -0x30));
                    }
                    break;}
                case OPOS_BinaryConversion.BCD:
                default:
                {
                    if ((text.Length % 3) != 0)
                    {
                        throw new BinaryConverterException();
                    }
                    chars = new char[text.Length / 3];
								
                    for (int i = 0; i < textArr.GetLength(0); i +=3) 
                    {
                        if (textArr[i] == ' ') {textArr[i] = '0';}
                        if (textArr[i+1] == ' ') {textArr[i+1] = '0';}										
                        if (textArr[i]<'0' || textArr[i]>'9' ||
                            textArr[i+1]<'0' || textArr[i+1]>'9' ||
                            textArr[i+2]<'0' || textArr[i+2]>'9') {
                            throw new BinaryConverterException();
                        }
                        // A BCD triplet gives a char with value 0 to 999, since the result is not
                        // limited to a byte here.
                        chars[i /3] = (char)((textArr[i] -0x30) * 100 +
                            (textArr[i+1] -0x30) *10 +
                            (textArr[i+2] -0x30));
                    }
                    break;
                }
            }
            return new String(chars);
        }
        /// <summary>
        /// Turns device text into Unicode using the device code page. The path depends on
        /// conversionMode and forceUnicode, and a null input returns null.
        /// </summary>
        public string DecodeSBCSorDBCSToUnicodeString(int codePage, string text)
        {
            if(text == null)
            {
                if(traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DecodeSBCSorDBCSToUnicodeString", "string is null, returning null");
                }
                return null;
            }

            if(traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DecodeSBCSorDBCSToUnicodeString", "Device CodePage = "+codePage);
                String hexString = "";
                foreach (char c in text)
                {
                    hexString +=  " \\u" + Convert.ToString((short)c, 16).PadLeft(4, '0');
                }
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DecodeSBCSorDBCSToUnicodeString", "Incoming Text as Hex String = "+hexString);
            }

            byte[] originalTextInBytesAsSpecifiedEncode = null;

            // After binary conversion, or with forcing set to NO, each character is taken as a
            // single raw byte and decoded with the device code page.
            if (conversionMode != OPOS_BinaryConversion.None
                || this.forceUnicode == ForceUnicodeEnum.NO)
            {
                originalTextInBytesAsSpecifiedEncode = new byte[text.Length];

                int i=0;
                foreach (char c in text)
                {
                    originalTextInBytesAsSpecifiedEncode[i++] = (byte)c;
                }

                return this.decodeToUnicodeUsingCodePage(codePage,originalTextInBytesAsSpecifiedEncode);
            }

            // YES trusts that the caller already passed Unicode and returns it as is.
            if(this.forceUnicode == ForceUnicodeEnum.YES)
            {
                return text;
            }

            //forceUnicodeMarshall
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DecodeSBCSorDBCSToUnicodeString", "Device CodePage = "+codePage);

            //if codePage is ACP, don't do any marshalling
            if(codePage == this.ACP)
            {
                return text;
            }

            //try to recover original text
            Encoding utf8Encoder = Encoding.GetEncoding(this.ACP);
            // Encoding with the ANSI code page gives back the bytes that an ANSI decode would have
            // produced; these bytes are then decoded again using the device code page.
            byte[] textInBytes = utf8Encoder.GetBytes(text);

            if(traceLogger.isActive())
            {
                string textInHex = string.Empty;
                foreach(byte b in textInBytes)
                {
                    textInHex += "0x"+Convert.ToString(b,16)+" ";
                }

                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DecodeSBCSorDBCSToUnicodeString", "Undo Marshalling: "+textInHex);

            }

            return this.decodeToUnicodeUsingCodePage(codePage, textInBytes);
        }

        /// <summary>
        /// This method will re-encode the text in the byte format specified from the CodePage. After this, it will decode it
        /// as if it where unicode.
        /// </summary>
        public string decodeToUnicodeUsingCodePage(int codePage,byte[] textInBytes)
        {
            if(traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"decodeToUnicodeUsingCodePage", "CodePage = "+codePage);
            }

            Encoding utf8Encoder = null;

            //first find custome encoding
            String codePageString = "";
            // Types in CustomEncoding's assembly are matched by name prefix "Cp" + codePage. The
            // first match in GetTypes order is created through its parameterless constructor, and
            // no other source is tried after that.
            foreach(System.Type t in typeof(CustomEncoding).Assembly.GetTypes())
            {
                codePageString = "Cp"+codePage;
                if(t.Name.StartsWith(codePageString))
                {
                    if(traceLogger.isActive())
                    {
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"decodeToUnicodeUsingCodePage", "Using encoding "+t.Name);
                    }
                    utf8Encoder = (Encoding)Activator.CreateInstance(t);
                    break;
                }
            }

            if(utf8Encoder == null)
            {
                try
                {
                    utf8Encoder = Encoding.GetEncoding(codePage);
                }
                catch (System.Exception)
                {
                    // registryHash is tried before predefinedHash. An unparsable or unloadable
                    // registry value falls back to 1252, not to the predefined table.
                    if(registryHash.ContainsKey(Convert.ToString(codePage)))
                    {
                        try
                        {
                            utf8Encoder = Encoding.GetEncoding(int.Parse((string)registryHash[Convert.ToString(codePage)]));
                            if(traceLogger.isActive())
                            {
                                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"decodeToUnicodeUsingCodePage", "Registry encoding found for codepage "+codePage);
                            }
                        }
                        catch (System.Exception)
                        {
                            utf8Encoder = Encoding.GetEncoding(1252);
                            if(traceLogger.isActive())
                            {
                                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"decodeToUnicodeUsingCodePage", "Encoding provided for "+codePage+ " not valid.");
                            }
                        }
                    }
                    else if(predefinedHash.ContainsKey(Convert.ToString(codePage)))
                    {
                        // The mapped code page is loaded here without a catch, so a failure at
                        // this point propagates to the caller.
                        utf8Encoder = Encoding.GetEncoding(int.Parse((string)predefinedHash[Convert.ToString(codePage)]));
                        if(traceLogger.isActive())
                        {
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"decodeToUnicodeUsingCodePage", "Framework encoding found for codepage "+codePage);
                        }
                    }
                    else
                    {
                        // If setDeviceName has never run, both tables are empty, and every code
                        // page the framework can't load ends up here.
                        utf8Encoder = Encoding.GetEncoding(1252);
                        if(traceLogger.isActive())
                        {
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"decodeToUnicodeUsingCodePage", "Neither Custom nor framework encoding found for codepage "+codePage);
                        }
                    }
                }

                if(traceLogger.isActive())
                {
                    this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "decodeToUnicodeUsingCodePage" , "Using encoding " + utf8Encoder.CodePage+ " with name: "+utf8Encoder.EncodingName);
                }
            }

            char[] chars = utf8Encoder.GetChars(textInBytes);

            if (traceLogger.isActive())
            {
                StringBuilder hexValues = new StringBuilder(string.Empty, chars.Length * 7 + 10);
                foreach (char c in chars)
                {
                    hexValues.Append(" \\u" + Convert.ToString((short)c, 16).PadLeft(4, '0'));
                }

                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "decodeToUnicodeUsingCodePage", "Outgoing Text as Hex String = " + hexValues.ToString());
            }


            return new String(chars);
        }

        /// <summary>
        /// Builds the text form of raw bytes; this is the inverse of DecodeToBinary for Nibble and
        /// BCD. A null input returns null.
        /// </summary>
        public string Encode(byte[] data)
        {
            if(data == null)
            {
                if(traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"Encode", "byte[] is null, returning null");
                }
                return null;
            }
								
            StringBuilder sb = new StringBuilder();
            switch(conversionMode)
            {
                case  OPOS_BinaryConversion.Nibble:{
                    for (int i=0; i<data.GetLength(0); i++) 
                    {
                        // The high and low nibbles are each offset by 0x30, so 0x4F becomes '4'
                        // followed by '?' (0x3F), not a hex digit.
                        char c1 = (char)((((int)data[i] & 0xf0) >> 4) + 0x30);
                        char c2 = (char)(((int)data[i] & 0x0f) + 0x30);
                        sb.Append(c1);
                        sb.Append(c2);
                    }
                    break;}

                case OPOS_BinaryConversion.BCD:{
                    for (int i=0; i< data.GetLength(0); i++) 
                    {
                        // Every byte is written as exactly three zero-padded digits, e.g. 7
                        // becomes "007" and 255 becomes "255", which keeps the length a multiple
                        // of three.
                        sb.AppendFormat("{0,3:000}",(int)data[i]);
                    }
                    break;}

                case OPOS_BinaryConversion.None:
                default:
                    // Under MARSHALL the bytes are decoded with the ANSI code page. Otherwise each
                    // byte is widened to the char with the same value.
                    if (forceUnicode == ForceUnicodeEnum.MARSHALL) 
                    {
                        return this.decodeToUnicodeUsingCodePage(this.ACP, data);
                    }

                    foreach (byte b in data)
                    {
                        sb.Append((char)b);
                    }
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Storing the name rebuilds both fallback tables, so it must happen before decoding relies
        /// on device-specific registry mappings.
        /// </summary>
        public void setDeviceName(string name)
        {
            this.deviceName = name;
            this.initilizeHashCodePages();
        }

        public string getDeviceName()
        {
            return this.deviceName;
        }

        /// <summary>
        /// Rebuilds predefinedHash from fixed pairs, then loads registryHash from the device's
        /// registry key under OLEforRetail\ServiceOPOS\PosPrinter.
        /// </summary>
        private void initilizeHashCodePages()
        {
            if(traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"initilizeHashCodePages","creating table..");

            // A new table is created on each call, so calling setDeviceName again does not hit
            // duplicate-key errors from Add.
            this.predefinedHash = new System.Collections.Hashtable();
            this.predefinedHash.Add("819","437");
            this.predefinedHash.Add("848","1251");
            this.predefinedHash.Add("867","862");
            this.predefinedHash.Add("872","855");
            this.predefinedHash.Add("897","932");
            this.predefinedHash.Add("951","950");
            this.predefinedHash.Add("998","437");
            this.predefinedHash.Add("999","1252");
            this.predefinedHash.Add("1116","858");
            this.predefinedHash.Add("1117","858");
            this.predefinedHash.Add("1118","858");
            this.predefinedHash.Add("1119","858");
            this.predefinedHash.Add("1381","936");

            if(traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"initilizeHashCodePages","reading registry...");

            String keyName = "SOFTWARE\\OLEforRetail\\ServiceOPOS\\PosPrinter\\"+this.getDeviceName();
            if(traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"initilizeHashCodePages", "keyName:"+keyName);

            // Any exception while reading the registry is logged at Error level and not rethrown.
            // registryHash has already been replaced by an empty table, so it keeps only the
            // entries read before the failure.
            try
            {
                this.registryHash = new System.Collections.Hashtable();
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(keyName);
                string[] values= rk.GetValueNames();

                for(int i=0; i<values.Length; i++)
                {
                    if(traceLogger.isActive())
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"initilizeHashCodePages", "key: "+values[i]+" value: "+rk.GetValue(values[i]));

                    // Only string-typed registry values are stored; values of other types are
                    // skipped.
                    if(this.registryHash.ContainsKey(values[i]))
                    {
                        if(rk.GetValue(values[i]) is System.String)
                            this.registryHash.Add(values[i],(string)rk.GetValue(values[i]));
                    }
                    else
                    {
                        if(rk.GetValue(values[i]) is System.String)
                            this.registryHash[values[i]]=(string)rk.GetValue(values[i]);
                    }

                }
            }
            catch(Exception e)
            {
                this.traceLogger.Write(System.Diagnostics.TraceLevel.Error,"initilizeHashCodePages",
                    String.Format("Exception Type: {0} - Message: {1}", e.GetType().ToString(), e.Message));
            }
        }
    }
}
