/*
 * Checks a 13-digit matricule: after the length and digit checks, both check digits are computed
 * from the first 11 digits, and the number is accepted only if they match its last two digits.
 */
using System;

namespace eCDFObjects
{
  /// <summary>
  /// A 13-digit Luxembourg matricule is 11 digits (YYYYMMDD + 3), then a Luhn check digit and a
  /// Verhoeff check digit, both computed on the first 11 digits.
  /// </summary>
  public static class CMatriculeCheck
  {
    private static readonly int[,] ngVerhoeffD =
    {
      { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, { 1, 2, 3, 4, 0, 6, 7, 8, 9, 5 },
      { 2, 3, 4, 0, 1, 7, 8, 9, 5, 6 }, { 3, 4, 0, 1, 2, 8, 9, 5, 6, 7 },
      { 4, 0, 1, 2, 3, 9, 5, 6, 7, 8 }, { 5, 9, 8, 7, 6, 0, 4, 3, 2, 1 },
      { 6, 5, 9, 8, 7, 1, 0, 4, 3, 2 }, { 7, 6, 5, 9, 8, 2, 1, 0, 4, 3 },
      { 8, 7, 6, 5, 9, 3, 2, 1, 0, 4 }, { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 }
    };
    private static readonly int[,] ngVerhoeffP =
    {
      { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, { 1, 5, 7, 6, 2, 8, 3, 0, 9, 4 },
      { 5, 8, 0, 3, 7, 9, 6, 1, 4, 2 }, { 8, 9, 1, 6, 0, 4, 3, 5, 2, 7 },
      { 9, 4, 5, 3, 1, 2, 6, 8, 7, 0 }, { 4, 2, 8, 6, 5, 7, 1, 3, 9, 0 },
      { 2, 7, 9, 3, 8, 0, 6, 4, 1, 5 }, { 7, 0, 4, 6, 9, 1, 3, 2, 5, 8 }
    };
    private static readonly int[] ngVerhoeffInv = { 0, 4, 3, 2, 1, 5, 9, 8, 7, 6 };

    public static bool validateNumMat(String _nummat)
    {
      if (_nummat == null || _nummat.Length != 13)
        return false;
      foreach (char xChar in _nummat)
        if (xChar < '0' || xChar > '9')
          return false;

      String sBase = _nummat.Substring(0, 11);
      return _nummat[11] - '0' == LuhnDigit(sBase) && _nummat[12] - '0' == VerhoeffDigit(sBase);
    }

    private static int LuhnDigit(String _digits)
    {
      // From the right, every other digit is doubled, starting with the last one.
      int iSum = 0;
      // i = 0 is the rightmost digit and is doubled: for "123", 3 gives 6, 2 stays 2 and 1 gives
      // 2, a sum of 10. A doubled value above 9 loses 9, so 7 gives 14 - 9 = 5.
      for (int i = 0; i < _digits.Length; i++)
      {
        int iDigit = _digits[_digits.Length - 1 - i] - '0';
        if (i % 2 == 0)
        {
          iDigit = iDigit * 2;
          if (iDigit > 9)
            iDigit = iDigit - 9;
        }
        iSum = iSum + iDigit;
      }
      // The outer modulo turns a sum ending in 0 into the digit 0 rather than 10; a sum of 37
      // gives 3.
      return (10 - iSum % 10) % 10;
    }

    private static int VerhoeffDigit(String _digits)
    {
      int iCheck = 0;
      // Positions count from the right starting at 1, leaving position 0 to the check digit. The P
      // row repeats every 8 positions, and D folds each permuted digit into the running check.
      for (int i = 0; i < _digits.Length; i++)
        iCheck = ngVerhoeffD[iCheck, ngVerhoeffP[(i + 1) % 8, _digits[_digits.Length - 1 - i] - '0']];
      // Inv gives the digit that, placed at position 0, brings the check back to 0.
      return ngVerhoeffInv[iCheck];
    }
  }
}
