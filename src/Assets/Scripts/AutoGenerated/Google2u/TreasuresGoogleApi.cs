/*
 * Holds one row of the "Treasures" sheet as thirteen strings, one per column named by a language
 * code, and returns them by position, by column ID, or as one formatted string. The constructor
 * fills every field once. The indexer hands off to GetStringDataByIndex, whose cases 0 to 12
 * follow the constructor's parameter order and match the Length of 13. Both lookups return an
 * empty string for an index or ID they do not recognise, rather than throwing.
 */
namespace Google2u {
  /// <summary>
  /// This class is a holder for the "Treasures" sheet and the data in it.
  /// </summary>
  [System.Serializable]
  public class TreasuresRow : IGoogle2uRow {
    
    private static System.Collections.Generic.Dictionary<string, int> columnIndexById;
    
    /// <summary>
    /// Each field holds one trimmed column value. The order of these fields is the index order used
    /// by GetStringDataByIndex, from 0 (EN) to 12 (MY).
    /// </summary>
    public string _EN;

    public string _SP;

    public string _FR;

    public string _pt_BR;

    public string _RU;

    public string _CN_Simplified;

    public string _CN_Taiwan;

    public string _JPN;

    public string _GER;

    public string _ITA;

    public string _KOR;

    public string _THAI;

    public string _MY;

    /// <summary>
    /// <para>Constructor</para>
    /// </summary>
    public TreasuresRow(string __EN, string __SP, string __FR, string __pt_BR, string __RU, string __CN_Simplified, string __CN_Taiwan, string __JPN, string __GER, string __ITA, string __KOR, string __THAI, string __MY, string _Extra) {
      // Every argument is trimmed before it is stored, so " Gold " is kept as "Gold". A null
      // argument throws a NullReferenceException at its Trim call, so a row built here never holds
      // a null field.
      _EN = __EN.Trim();
      _SP = __SP.Trim();
      _FR = __FR.Trim();
      _pt_BR = __pt_BR.Trim();
      _RU = __RU.Trim();
      _CN_Simplified = __CN_Simplified.Trim();
      _CN_Taiwan = __CN_Taiwan.Trim();
      _JPN = __JPN.Trim();
      _GER = __GER.Trim();
      _ITA = __ITA.Trim();
      _KOR = __KOR.Trim();
      _THAI = __THAI.Trim();
      _MY = __MY.Trim();
    }
    
    /// <summary>
    /// <para>Get the number of columns in this sheet.</para>
    /// </summary>
    public int Length {
      get {
        // This is a fixed count with one entry per field, so the valid indexes for this[int] run
        // from 0 to 12.
        return 13;
      }
    }
    
    /// <summary>
    /// <para>Returns data, by index, in string format.</para>
    /// </summary>
    public string this[int i] {
      get {
        // Hands off to GetStringDataByIndex, so an index out of range gives an empty string rather
        // than an exception.
        return this.GetStringDataByIndex(i);
      }
    }

    /// <summary>
    /// <para>Gets the data located in a column, given the column index.</para>
    /// </summary>
    public string GetStringDataByIndex(int index) {
      string returnValue = string.Empty;

      // An index outside 0..12 matches no case and leaves returnValue as string.Empty. For
      // example, both 13 and -1 return an empty string.
      switch (index) {
        case 0:
          // Casting a string to object and calling ToString gives back the same text. A null field
          // would throw here, which can only happen if the public field was set to null after
          // construction.
          returnValue = ((object)this._EN).ToString();
          break;
        case 1:
          returnValue = ((object)this._SP).ToString();
          break;
        case 2:
          returnValue = ((object)this._FR).ToString();
          break;
        case 3:
          returnValue = ((object)this._pt_BR).ToString();
          break;
        case 4:
          returnValue = ((object)this._RU).ToString();
          break;
        case 5:
          returnValue = ((object)this._CN_Simplified).ToString();
          break;
        case 6:
          returnValue = ((object)this._CN_Taiwan).ToString();
          break;
        case 7:
          returnValue = ((object)this._JPN).ToString();
          break;
        case 8:
          returnValue = ((object)this._GER).ToString();
          break;
        case 9:
          returnValue = ((object)this._ITA).ToString();
          break;
        case 10:
          returnValue = ((object)this._KOR).ToString();
          break;
        case 11:
          returnValue = ((object)this._THAI).ToString();
          break;
        case 12:
          returnValue = ((object)this._MY).ToString();
          break;
      }

      return returnValue;
    }

    /// <summary>
    /// <para>Gets the data located in a column, given the column's ID.</para>
    /// </summary>
    public string GetStringData(string colID) {
      string returnValue = string.Empty;

      // Matching is exact and case-sensitive, and each ID is the field name without its leading
      // underscore. An unknown ID such as "en" or "pt-BR" matches no case and returns
      // string.Empty.
      switch (colID) {
          case "EN":
            returnValue = ((object)this._EN).ToString();
            break;
          case "SP":
            returnValue = ((object)this._SP).ToString();
            break;
          case "FR":
            returnValue = ((object)this._FR).ToString();
            break;
          case "pt_BR":
            returnValue = ((object)this._pt_BR).ToString();
            break;
          case "RU":
            returnValue = ((object)this._RU).ToString();
            break;
          case "CN_Simplified":
            returnValue = ((object)this._CN_Simplified).ToString();
            break;
          case "CN_Taiwan":
            returnValue = ((object)this._CN_Taiwan).ToString();
            break;
          case "JPN":
            returnValue = ((object)this._JPN).ToString();
            break;
          case "GER":
            returnValue = ((object)this._GER).ToString();
            break;
          case "ITA":
            returnValue = ((object)this._ITA).ToString();
            break;
          case "KOR":
            returnValue = ((object)this._KOR).ToString();
            break;
          case "THAI":
            returnValue = ((object)this._THAI).ToString();
            break;
          case "MY":
            returnValue = ((object)this._MY).ToString();
            break;
      }

      return returnValue;
    }

    /// <summary>
    /// <para>So we can print out the class and it looks pretty</para>
    /// </summary>
    public override string ToString() {
      string returnValue = string.Empty;
      // Joins "{ID : value} " pairs in column order, each followed by a space, so the result ends
      // with a trailing space. For example, an EN value of "Gold" starts the output as "{EN :
      // Gold} ".
      returnValue += "{EN : " + ((object)this._EN).ToString() + "} ";
      returnValue += "{SP : " + ((object)this._SP).ToString() + "} ";
      returnValue += "{FR : " + ((object)this._FR).ToString() + "} ";
      returnValue += "{pt_BR : " + ((object)this._pt_BR).ToString() + "} ";
      returnValue += "{RU : " + ((object)this._RU).ToString() + "} ";
      returnValue += "{CN_Simplified : " + ((object)this._CN_Simplified).ToString() + "} ";
      returnValue += "{CN_Taiwan : " + ((object)this._CN_Taiwan).ToString() + "} ";
      returnValue += "{JPN : " + ((object)this._JPN).ToString() + "} ";
      returnValue += "{GER : " + ((object)this._GER).ToString() + "} ";
      returnValue += "{ITA : " + ((object)this._ITA).ToString() + "} ";
      returnValue += "{KOR : " + ((object)this._KOR).ToString() + "} ";
      returnValue += "{THAI : " + ((object)this._THAI).ToString() + "} ";
      returnValue += "{MY : " + ((object)this._MY).ToString() + "} ";

      return returnValue;
    }
  }
}
