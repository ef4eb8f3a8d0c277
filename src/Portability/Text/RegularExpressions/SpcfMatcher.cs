using Intuit.Jalrato.Foundations.Portability ;

namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions {
  /// <summary>
  /// Matches the input given to SpcfPattern.Matcher against that pattern. Find moves to the next
  /// match; the group, start and end members report on the match last found.
  /// </summary>
  public abstract class SpcfMatcher {
    /// <summary>
    /// The pattern this matcher was created from.
    /// </summary>
    protected SpcfPattern mPattern ;

    protected SpcfMatcher(SpcfPattern pattern) {
      mPattern = pattern ;
    }
    public abstract bool Find() ;
    public abstract int GroupCount() ;
    public abstract string Group() ;
    public abstract string Group(int group) ;
    public abstract int Start() ;
    public abstract int Start(int group) ;
    public abstract int End() ;
    public abstract int End(int group) ;
  }
}
