/// <summary>
/// Status codes for connection, license-code, support-code, version and upgrade checks, grouped
/// into numbered bands.
/// </summary>
public enum LicenseResult
{
	ConnectionOK,
	ConnectionFail,
	CorruptCodeFile,
	Working,
	/// <summary>
	/// Explicit values restart the numbering, so CodeOKNoUpdates is 12 and CodeNotPresent is 17.
	/// </summary>
	CodeOK = 11,
	CodeOKNoUpdates,
	CodeRemoved = 16,
	CodeNotPresent,
	CodeBlocked = 20,
	CodeNoMatch,
	CodeReadError,
	CodeWriteError,
	CodeProblem,
	CodeTamper,
	CodeSuperceded,
	CodeUpgradeOK,
	CodeSwappedOK,
	EvalMode = 30,
	SupportCodeUsed = 40,
	SupportCodeOK,
	SupportCodeTooEarly,
	AppVersionNotAllowed = 50,
	DateTampered,
	UpgradeWrongCode,
	UpgradeCodeUsed,
	UpgradeCodeNotFromEval,
	NoInternet = 99
}
