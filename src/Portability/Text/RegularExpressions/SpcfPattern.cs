/*
 * An abstract regular-expression pattern whose instances come from a shared factory and carry
 * combinable option flags. The constructor rejects a null pattern and unknown option bits before
 * it stores the options and validates the pattern text. ToString returns the subclass's Regex
 * text.
 */
using Intuit.Jalrato.Foundations.Portability ;

namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions {
  public abstract class SpcfPattern {
    /// <summary>
    /// The flags are distinct powers of two, so they combine with OR; for example, CaseInsensitive
    /// | MultiLine is 5.
    /// </summary>
    public const int None = 0 ;
    public const int CaseInsensitive = 1 ;
    public const int SingleLine = 2 ;
    public const int MultiLine = 4 ;
    public const int Comments = 8 ;
    public abstract SpcfMatcher Matcher(string input) ;
    public abstract string Regex { get; }

    public static SpcfPattern CreateInstance(string regex) {
      return SpcfFactory.Instance.CreateRegexPattern(regex) ;
    }
    public static SpcfPattern CreateInstance(string regex, int options) {
      return SpcfFactory.Instance.CreateRegexPattern(regex, options) ;
    }
    protected SpcfPattern(string regex) : this(regex, None) {
    }
    private int mOptions = 0 ;
    protected SpcfPattern(string regex, int options) {
      SpcfParamValidator.CheckIsNotNull(regex, "regex") ;
      // This rebuilds the options from the four known flags only, so any other bit makes the
      // rebuilt value differ. For example, 3 passes, but 16 rebuilds as 0 and throws.
      int correctedOptions = 0 ;
      if((options & CaseInsensitive) == CaseInsensitive) {
        correctedOptions |= CaseInsensitive ;
      }
      if((options & SingleLine) == SingleLine) {
        correctedOptions |= SingleLine ;
      }
      if((options & MultiLine) == MultiLine) {
        correctedOptions |= MultiLine ;
      }
      if((options & Comments) == Comments) {
        correctedOptions |= Comments ;
      }
      if((correctedOptions != options)) {
        throw new SpcfIllegalArgumentException() ;
      }
      mOptions = options ;
      SpcfRegexValidator.Validate(regex) ;
    }
    public override string ToString() {
      return Regex ;
    }
    public virtual int Options {
      get {
        return mOptions ;
      }
    }
  }
}
