// Placeholder until the encoders are written (issue "BarCodes encoders").
using System;
using System.Collections.ObjectModel;
namespace BarCodes
{
    public class Code128Encoder : DataEncoder { public Code128Encoder(Symbology s, string m) { } internal override Collection<SymbolData> EncodeData() { throw new NotImplementedException(); } }
    public class Code93Encoder : DataEncoder { public Code93Encoder(string m) { } internal override Collection<SymbolData> EncodeData() { throw new NotImplementedException(); } }
    public class Code2of5Encoder : DataEncoder { public Code2of5Encoder(Symbology s, string m, bool o, I2of5OptCheckDigit c) { } internal override Collection<SymbolData> EncodeData() { throw new NotImplementedException(); } }
    public class CodabarEncoder : DataEncoder { public CodabarEncoder(string m, CodabarStartStop s) { } internal override Collection<SymbolData> EncodeData() { throw new NotImplementedException(); } }
    public class MSIEncoder : DataEncoder { public MSIEncoder(string m, bool o, MSIOptCheckDigit c) { } internal override Collection<SymbolData> EncodeData() { throw new NotImplementedException(); } }
}
