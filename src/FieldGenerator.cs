public partial class FieldGenerator
{
    private const int three = 3;
    private int[][] GameFieldWithKeys;
    private int[][] GameField;
    /// <summary>
    /// Static, so every FieldGenerator shares one table; null until assigned.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, int> ak;
}
