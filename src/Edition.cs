// Licensed edition levels, as the int levels that BoothScreens' edition checks take (2 and 3 in use).
public enum Edition
{
	Professional = 3
}
