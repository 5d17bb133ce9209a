/*
 * Options picking which string distance or similarity measure to use, plus a case-sensitivity
 * option and a tolerance level. The option values run 0 to 12 without [Flags], so OR-ing two gives
 * another option's value, e.g. 1 | 2 = 3.
 */
namespace FuzzyString
{
    public enum FuzzyStringComparisonOptions
    {
        UseHammingDistance = 0,
        UseJaccardDistance = 1,
        UseJaroDistance = 2,
        UseJaroWinklerDistance = 3,
        UseLevenshteinDistance = 4,
        UseLongestCommonSubsequence = 5,
        UseLongestCommonSubstring = 6,
        UseNormalizedLevenshteinDistance = 7,
        UseOverlapCoefficient = 8,
        UseRatcliffObershelpSimilarity = 9,
        UseSorensenDiceDistance = 10,
        UseTanimotoCoefficient = 11,
        CaseSensitive = 12
    }

    public enum FuzzyStringComparisonTolerance
    {
        Strong = 0,
        Normal = 1,
        Weak = 2,
        Manual = 3
    }
}
