/// <summary>
/// Numeric case status codes, naming only approved (2) and not approved (3).
/// </summary>
public enum CaseStatus
{
    Approved = 2,
    NotApproved = 3
}
