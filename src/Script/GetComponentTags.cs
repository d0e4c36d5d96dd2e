/// <summary>
/// Defines string constants whose values equal their own names, grouped under static, dynamic and
/// HomeScene headings, so callers can refer to each name through a compile-time constant rather
/// than retyping the literal.
/// </summary>
public class Tag
{
    //static
    public const string VerticalLayOut = "VerticalLayOut";
    public const string PropertyScrollText = "PropertyScrollText";
    public const string ChatImage = "ChatImage";
    //dynamic
    public const string Mother = "Mother";
    public const string Publisher = "Publisher";
    public const string Renter = "Renter";
    public const string Cat = "Cat";
    public const string Caution = "Caution";
    public const string ASong = "ASong";
    public const string Passerby = "Passerby";
    public const string AMei = "AMei";
    public const string Na = "Na";
    public const string DaSao = "DaSao";
    public const string AWei = "AWei";
    public const string MeiQi = "MeiQi";
    public const string You = "You";
    //HomeScene
    public const string ShortSaving = "ShortSaving";
    public const string LongSaving = "LongSaving";
}
