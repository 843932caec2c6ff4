/// <summary>
/// Numeric codes for a case contact's two roles: handler and decision maker.
/// </summary>
public enum CaseContactRole
{
    Handler = 1,
    DecisionMaker = 2
}
