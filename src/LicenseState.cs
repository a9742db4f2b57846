// State of the licence (LicenseManager.licenseState). EvalMode is 0, so a state not yet read is the trial.
public enum LicenseState
{
	EvalMode,
	AppVersionNotAllowed,
	CodeOK,
	CodeUpgradeOK,
	CodeSwappedOK,
	CodeOKNoUpdates,
	CodeTamper,
	CodeProblem,
	CodeReadError,
	CodeWriteError
}
