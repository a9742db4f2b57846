/*
 * Keeps the licence state in static fields. It checks a key by its own digit checksum and numeric
 * prefix, and it stores key, owner, issue date, expiry date and a machine id in a
 * Rijndael-encrypted file. It reads that file back to derive a LicenseState. ResetRemote sets the
 * file path, so it must run before ReadLicenseState, SyncRemoteState or DeleteLicenseFile can find
 * the file. The methods that would talk to a licence server do nothing or return false, so
 * ActivateLicense and RegisterKey end in an error state. DownloadVersion fetches the latest
 * version number over HTTP, then reloads and rewrites the licence file.
 */
using Chilkat;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;

public static class LicenseManager
{
	/// <summary>
	/// Adds a handler without a lock. It combines against a snapshot and retries until no other
	/// thread has replaced stateChanged in between.
	/// </summary>
	public static void AddStateHandler(LicenseManager.StateChangedHandler handler)
	{
		LicenseManager.StateChangedHandler current = LicenseManager.stateChanged;
		LicenseManager.StateChangedHandler previous;
		do
		{
			previous = current;
			LicenseManager.StateChangedHandler combined = (LicenseManager.StateChangedHandler)Delegate.Combine(previous, handler);
			// CompareExchange returns the field's value before the swap. If that differs from the
			// snapshot, another thread got in first and the loop combines again with the newer
			// list.
			current = System.Threading.Interlocked.CompareExchange(ref LicenseManager.stateChanged, combined, previous);
		}
		while (!ReferenceEquals(current, previous));
	}

	/// <summary>
	/// Removes a handler with the same retry loop. Removing a handler that is not in the list
	/// leaves the list unchanged.
	/// </summary>
	public static void RemoveStateHandler(LicenseManager.StateChangedHandler handler)
	{
		LicenseManager.StateChangedHandler current = LicenseManager.stateChanged;
		LicenseManager.StateChangedHandler previous;
		do
		{
			previous = current;
			LicenseManager.StateChangedHandler reduced = (LicenseManager.StateChangedHandler)Delegate.Remove(previous, handler);
			current = System.Threading.Interlocked.CompareExchange(ref LicenseManager.stateChanged, reduced, previous);
		}
		while (!ReferenceEquals(current, previous));
	}

	/// <summary>
	/// While downloadPending is set, it asks for revalidation, shows a message built from two
	/// localized strings joined by a looked-up separator, and returns true. Otherwise it returns
	/// false.
	/// </summary>
	public static bool ShowUpgradePrompt()
	{
		if (LicenseManager.downloadPending)
		{
			LicenseManager.needsRevalidation = true;
			Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(19149) + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(19107), false, false, false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Modes 1, 2 and 3 each get their own looked-up name. Any other mode, including 0, gets a
	/// fourth name.
	/// </summary>
	public static string GetEditionName()
	{
		int mode = ThemeManager.CurrentMode;
		if (mode != 1)
		{
			if (mode != 2)
			{
				switch (mode)
				{
					case 3:
						return StringResolver.LookupString(1204612243);
				}
				return StringResolver.LookupString(1204609946);
			}
			return StringResolver.LookupString(1204612511);
		}
		else
		{
			return StringResolver.LookupString(1204612748);
		}
	}

	/// <summary>
	/// Only the evaluation state and the disallowed-version state are restricted. Every other
	/// state, the error states included, counts as unrestricted.
	/// </summary>
	public static bool IsRestricted()
	{
		return LicenseManager.licenseState == LicenseState.EvalMode || LicenseManager.licenseState == LicenseState.AppVersionNotAllowed;
	}

	/// <summary>
	/// Snapshots the three fields that RestoreState puts back. RestoreState without an earlier
	/// SaveState restores the defaults: state 0, key type 0 and an empty key.
	/// </summary>
	public static void SaveState()
	{
		LicenseManager.savedState = LicenseManager.licenseState;
		LicenseManager.cachedKeyType = LicenseManager.keyType;
		LicenseManager.lastKey = LicenseManager.licenseKey;
	}

	public static void RestoreState()
	{
		LicenseManager.licenseState = LicenseManager.savedState;
		LicenseManager.keyType = LicenseManager.cachedKeyType;
		LicenseManager.licenseKey = LicenseManager.lastKey;
	}

	/// <summary>
	/// Key type 0 means no valid key, so the licence is reset silently, which also deletes the
	/// licence file. With needsRevalidation set, activation starts on a background thread. The
	/// restriction check then runs at once, without waiting for that download.
	/// </summary>
	public static void Revalidate()
	{
		if (LicenseManager.keyType == 0)
		{
			LicenseManager.ResetLicense(false, false);
		}
		if (LicenseManager.needsRevalidation)
		{
			LicenseManager.StartActivation(false);
			if (!LicenseManager.IsRestricted())
			{
				LicenseManager.LogRemote(LicenseManager.licenseKey, false, string.Empty);
			}
		}
	}

	/// <summary>
	/// Resets the licence when the current key occurs inside one of two looked-up strings. A match
	/// in the first string adds the detail text and a match in the second does not. Returns whether
	/// a reset happened.
	/// </summary>
	public static bool HandleKeyType(bool showMessage)
	{
		if (StringResolver.LookupString(1204609760).Contains(LicenseManager.licenseKey))
		{
			LicenseManager.ResetLicense(showMessage, true);
			return true;
		}
		if (StringResolver.LookupString(1204582753).Contains(LicenseManager.licenseKey))
		{
			LicenseManager.ResetLicense(showMessage, false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The state is set after DeleteLicenseFile, so evaluation holds even when no file existed and
	/// the delete step changed nothing.
	/// </summary>
	public static void ResetLicense(bool showMessage, bool withDetails)
	{
		if (showMessage)
		{
			string text = ThemeManager.GetLocalizedString(455);
			if (withDetails)
			{
				text = text + StringResolver.LookupString(1204579411) + ThemeManager.GetLocalizedString(19002);
			}
			Dialogs2.ShowMessage(text, false, false, false);
		}
		LicenseManager.licenseKey = string.Empty;
		LicenseManager.DeleteLicenseFile();
		LicenseManager.licenseState = LicenseState.EvalMode;
	}

	/// <summary>
	/// Takes six groups of three characters from the first 18, each followed by the looked-up
	/// separator, then cuts the last character. That removes the trailing separator only if it is
	/// one character long. Keys of 1 to 17 characters throw ArgumentOutOfRangeException.
	/// </summary>
	public static string FormatKey(string key)
	{
		if (key == string.Empty)
		{
			return string.Empty;
		}
		string text = string.Empty;
		for (int i = 0; i < 6; i++)
		{
			text += key.Substring(i * 3, 3) + StringResolver.LookupString(1204552306);
		}
		return text.Substring(0, text.Length - 1);
	}

	public static void SetKey(string key)
	{
		LicenseManager.licenseKey = key;
		LicenseManager.keyType = LicenseManager.ValidateKey(LicenseManager.licenseKey);
	}

	/// <summary>
	/// Returns 0 for an invalid key and 2 to 4 for the three full types. Prefixes 14 to 16 give 99,
	/// the prefix plus 100, or the prefix itself, depending on the held type and state. Separators
	/// are stripped first, so grouped and plain keys both pass. The result depends on the current
	/// keyType and licenseState, and every call resets upgradeLevel.
	/// </summary>
	public static int ValidateKey(string key)
	{
		LicenseManager.upgradeLevel = 0;
		key = key.Replace(StringResolver.LookupString(1204552306), string.Empty);
		if (key.Length < 18)
		{
			return 0;
		}
		// A non-numeric prefix throws FormatException, and no caller in this class catches it.
		int prefix = Convert.ToInt32(key.Substring(0, 2));
		if (prefix == 0)
		{
			return 0;
		}
		// Only the 16 characters after the prefix are checked. Anything beyond position 18 is
		// ignored.
		key = key.Substring(2, 16);
		// The check value starts at pi times 1000 divided by the prefix and grows tenfold for each
		// pair. For prefix 20, Convert.ToInt32 rounds the four values to 157, 1571, 15708 and
		// 157080.
		double factor = 3141.592653589793 / (double)prefix;
		for (int i = 0; i < 4; i++)
		{
			// Pair i, at 4i, is XORed with the rounded check value. The last two decimal digits of
			// the result must equal the pair at 14 minus 4i, so pairs 0, 4, 8 and 12 are checked
			// against pairs 14, 10, 6 and 2.
			string check = (Convert.ToInt32(key.Substring(i * 4, 2)) ^ Convert.ToInt32(factor)).ToString();
			if (key.Substring(14 - i * 4, 2) != check.Substring(check.Length - 2, 2))
			{
				return 0;
			}
			factor *= 10.0;
		}
		// Prefixes 21 to 28 map straight to key types 2, 3 or 4 and leave upgradeLevel at 0.
		if (prefix == 21 || prefix == 22 || prefix == 25 || prefix == 26)
		{
			return 2;
		}
		if (prefix == 23 || prefix == 27)
		{
			return 3;
		}
		if (prefix == 24 || prefix == 28)
		{
			return 4;
		}
		// Prefixes 14, 15 and 16 pair with key types 2, 3 and 4. The matching held type gives 99.
		// Otherwise a restricted licence gives the prefix plus 100, for example 114, and an
		// unrestricted one gives the prefix.
		if (prefix == 14)
		{
			if (LicenseManager.keyType == 2)
			{
				return 99;
			}
			if (LicenseManager.IsRestricted())
			{
				return prefix + 100;
			}
			return prefix;
		}
		else if (prefix == 15)
		{
			if (LicenseManager.keyType == 3)
			{
				return 99;
			}
			if (LicenseManager.IsRestricted())
			{
				return prefix + 100;
			}
			return prefix;
		}
		else if (prefix == 16)
		{
			if (LicenseManager.keyType == 4)
			{
				return 99;
			}
			if (LicenseManager.IsRestricted())
			{
				return prefix + 100;
			}
			return prefix;
		}
		else
		{
			// Prefixes 17 to 19 give key type 3 or 4 and leave 1 to 3 in upgradeLevel. Every other
			// prefix, such as 20 or 29, is invalid.
			if (prefix == 17)
			{
				LicenseManager.upgradeLevel = 1;
				return 3;
			}
			if (prefix == 18)
			{
				LicenseManager.upgradeLevel = 2;
				return 4;
			}
			if (prefix == 19)
			{
				LicenseManager.upgradeLevel = 3;
				return 4;
			}
			return 0;
		}
	}

	public static string GetKeyTypeLabel()
	{
		return StringResolver.LookupString(1204615933) + LicenseManager.GetKeyTypeName(LicenseManager.keyType);
	}

	/// <summary>
	/// Types 2, 3 and 4 get their own names. Every other value, including 0, 99 and the results
	/// above 100, gets one shared name.
	/// </summary>
	public static string GetKeyTypeName(int type)
	{
		string result = string.Empty;
		if (type == 2)
		{
			result = StringResolver.LookupString(1204615887);
		}
		else if (type == 3)
		{
			result = StringResolver.LookupString(1204615902);
		}
		else if (type == 4)
		{
			result = StringResolver.LookupString(1204615725);
		}
		else
		{
			result = StringResolver.LookupString(1204615680);
		}
		return result;
	}

	/// <summary>
	/// Both cipher methods derive their key from this passphrase, so changing it makes existing
	/// licence files unreadable.
	/// </summary>
	private static string CipherPassword
	{
		get
		{
			return "RightBooth licence file";
		}
	}

	/// <summary>
	/// Used as the CBC initialization vector after UTF-8 encoding, so it must stay exactly 16
	/// bytes, the default Rijndael block size.
	/// </summary>
	private static string CipherVector
	{
		get
		{
			return "RB7-LicenceFile!";
		}
	}

	/// <summary>
	/// Derives a 32-byte key with PasswordDeriveBytes, encrypts the UTF-8 text in CBC mode with
	/// default padding and returns Base64. Key and vector are fixed, so equal input always gives
	/// equal output.
	/// </summary>
	public static string EncryptText(string plainText)
	{
		byte[] ivBytes = Encoding.UTF8.GetBytes(LicenseManager.CipherVector);
		byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
		byte[] keyBytes = new PasswordDeriveBytes(LicenseManager.CipherPassword, null).GetBytes(32);
		RijndaelManaged rijndaelManaged = new RijndaelManaged();
		rijndaelManaged.Mode = CipherMode.CBC;
		ICryptoTransform transform = rijndaelManaged.CreateEncryptor(keyBytes, ivBytes);
		MemoryStream memoryStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
		cryptoStream.Write(plainBytes, 0, plainBytes.Length);
		// FlushFinalBlock writes the padded last block. Reading the MemoryStream before this call
		// would lose that block.
		cryptoStream.FlushFinalBlock();
		byte[] inArray = memoryStream.ToArray();
		memoryStream.Close();
		cryptoStream.Close();
		return Convert.ToBase64String(inArray);
	}

	/// <summary>
	/// Reverses EncryptText. Any failure, such as bad Base64 or bad padding, sets the tampered
	/// state, asks for revalidation and returns an empty string.
	/// </summary>
	public static string DecryptText(string cipherText)
	{
		string text;
		try
		{
			byte[] ivBytes = Encoding.UTF8.GetBytes(LicenseManager.CipherVector);
			byte[] buffer = Convert.FromBase64String(cipherText);
			byte[] keyBytes = new PasswordDeriveBytes(LicenseManager.CipherPassword, null).GetBytes(32);
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.Mode = CipherMode.CBC;
			ICryptoTransform transform = rijndaelManaged.CreateDecryptor(keyBytes, ivBytes);
			MemoryStream stream = new MemoryStream(buffer);
			CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Read);
			// The plaintext is never longer than the ciphertext, so this buffer is large enough.
			// The text comes from a single Read, and count gives its length.
			byte[] array = new byte[buffer.Length];
			int count = cryptoStream.Read(array, 0, array.Length);
			stream.Close();
			cryptoStream.Close();
			text = Encoding.UTF8.GetString(array, 0, count);
		}
		catch
		{
			LicenseManager.needsRevalidation = true;
			LicenseManager.licenseState = LicenseState.CodeTamper;
			text = string.Empty;
		}
		return text;
	}

	/// <summary>
	/// Returns false at once without a connection. With wait, it downloads on the calling thread
	/// and returns that result. Otherwise it returns true as soon as the thread has started.
	/// </summary>
	public static bool StartActivation(bool wait)
	{
		if (!BoothScreens.HasInternetConnection(wait))
		{
			return false;
		}
		if (wait)
		{
			return LicenseManager.DownloadVersion();
		}
		new System.Threading.Thread(() => LicenseManager.DownloadVersion()).Start();
		return true;
	}

	/// <summary>
	/// The file holds key, owner, issue date, expiry date and machine id. A missing file gives
	/// evaluation. Fewer than five fields gives tampering, and a failed decrypt falls in this case
	/// because its empty result splits into one field. Bad dates give a read error. A key outside
	/// types 2 to 4, or another machine id, gives evaluation.
	/// </summary>
	public static LicenseState ReadLicenseState()
	{
		if (!File.Exists(LicenseManager.licenseFilePath))
		{
			return LicenseState.EvalMode;
		}
		string[] array = LicenseManager.DecryptText(File.ReadAllText(LicenseManager.licenseFilePath)).Split(new string[]
		{
			StringResolver.LookupString(1204579411)
		}, StringSplitOptions.None);
		if (array.Length < 5)
		{
			return LicenseState.CodeTamper;
		}
		try
		{
			LicenseManager.licenseIssued = LicenseManager.ParseDate(array[2]);
			LicenseManager.licenseExpires = LicenseManager.ParseDate(array[3]);
		}
		catch
		{
			return LicenseState.CodeReadError;
		}
		// Runs under the same dependence on keyType and state as any ValidateKey call. Results of
		// 99 and above, and prefixes 14 to 16 returned as they are, fail the range check.
		int type = LicenseManager.ValidateKey(array[0]);
		if (type < 2 || type > 4 || array[4] != LicenseManager.MachineId)
		{
			return LicenseState.EvalMode;
		}
		// Fields are filled only after every check has passed.
		LicenseManager.licenseKey = array[0];
		LicenseManager.registeredTo = array[1];
		LicenseManager.keyType = type;
		LicenseManager.isRegistered = true;
		// Expiry is compared with today's local date. After that date the licence stays in use,
		// with the no-updates state.
		if (LicenseManager.GetCurrentDate() > LicenseManager.licenseExpires)
		{
			return LicenseState.CodeOKNoUpdates;
		}
		return LicenseState.CodeOK;
	}

	/// <summary>
	/// Setting Normal attributes clears a read-only flag that would make File.Delete throw. Key,
	/// type and state are reset only when a file existed.
	/// </summary>
	public static void DeleteLicenseFile()
	{
		if (File.Exists(LicenseManager.licenseFilePath))
		{
			new FileInfo(LicenseManager.licenseFilePath).Attributes = FileAttributes.Normal;
			File.Delete(LicenseManager.licenseFilePath);
			LicenseManager.licenseKey = string.Empty;
			LicenseManager.keyType = 0;
			LicenseManager.licenseState = LicenseState.EvalMode;
		}
	}

	public static void SetRemoteFlag(string name, bool value)
	{
		// The licence server can't be reached: nothing is sent.
	}

	/// <summary>
	/// If the key type is still 0 after the read, the file was missing or rejected. Any error state
	/// from the read is then replaced by evaluation.
	/// </summary>
	public static void ResetRemote()
	{
		LicenseManager.licenseFilePath = BoothScreens.SettingsFolder + "License.dat";
		LicenseManager.licenseKey = string.Empty;
		LicenseManager.keyType = 0;
		LicenseState state = LicenseManager.ReadLicenseState();
		LicenseManager.licenseState = (LicenseManager.keyType == 0) ? LicenseState.EvalMode : state;
	}

	/// <summary>
	/// Writes nothing without a key type. The five fields go in the order ReadLicenseState reads
	/// them. The dates survive the round trip only if FormatDate's looked-up separator is the '-'
	/// that ParseDate splits on.
	/// </summary>
	public static void SyncRemoteState()
	{
		if (LicenseManager.keyType == 0)
		{
			return;
		}
		File.WriteAllText(LicenseManager.licenseFilePath, LicenseManager.EncryptText(string.Join(StringResolver.LookupString(1204579411), new string[]
		{
			LicenseManager.licenseKey,
			LicenseManager.registeredTo,
			LicenseManager.FormatDate(LicenseManager.licenseIssued),
			LicenseManager.FormatDate(LicenseManager.licenseExpires),
			LicenseManager.MachineId
		})));
	}

	/// <summary>
	/// Despite the field names, this is today's local date at midnight, taken from DateTime.Now
	/// through RefreshServerTime.
	/// </summary>
	public static DateTime GetCurrentDate()
	{
		LicenseManager.RefreshServerTime();
		return new DateTime(LicenseManager.serverYear, LicenseManager.serverMonth, LicenseManager.serverDay);
	}

	public static void RefreshServerTime()
	{
		LicenseManager.serverTimestamp = DateTime.Now;
		LicenseManager.serverDay = LicenseManager.serverTimestamp.Day;
		LicenseManager.serverMonth = LicenseManager.serverTimestamp.Month;
		LicenseManager.serverYear = LicenseManager.serverTimestamp.Year;
	}

	/// <summary>
	/// Proceeds only when the file reads as evaluation. The state becomes a problem state first and
	/// then an error as the remote steps fail. LoadKeyRemote returns false, so this ends in the
	/// read error and returns false. A valid existing licence returns false and keeps its read
	/// state.
	/// </summary>
	public static bool ActivateLicense(string key, string name)
	{
		bool result = false;
		LicenseManager.RefreshServerTime();
		LicenseManager.licenseState = LicenseManager.ReadLicenseState();
		if (LicenseManager.licenseState == LicenseState.EvalMode)
		{
			LicenseManager.licenseState = LicenseState.CodeProblem;
			if (!LicenseManager.LoadKeyRemote(key))
			{
				LicenseManager.licenseState = LicenseState.CodeReadError;
			}
			else
			{
				// messageLines is shared, so it is cleared before each message to drop lines left
				// by RegisterKey or earlier calls.
				LicenseManager.messageLines.Clear();
				LicenseManager.messageLines.Add(StringResolver.LookupString(1204583425));
				LicenseManager.messageLines.Add(name);
				result = LicenseManager.WriteKeyRemote(key);
				if (!result)
				{
					LicenseManager.licenseState = LicenseState.CodeWriteError;
				}
			}
		}
		return result;
	}

	public static void SendMessage(string subject, string body)
	{
		// The licence server can't be reached: nothing is sent.
	}

	/// <summary>
	/// Uses the fields RefreshServerTime fills, without zero padding. Day 5, month 3 and offset 1
	/// give 5, 3 and the year plus one, joined by the separator.
	/// </summary>
	private static string FormatServerDate(int yearOffset)
	{
		return LicenseManager.serverDay.ToString() + StringResolver.LookupString(1204552306) + LicenseManager.serverMonth.ToString() + StringResolver.LookupString(1204552306) + (LicenseManager.serverYear + yearOffset).ToString();
	}

	private static string FormatDate(DateTime date)
	{
		return date.Day.ToString() + StringResolver.LookupString(1204552306) + date.Month.ToString() + StringResolver.LookupString(1204552306) + date.Year.ToString();
	}

	/// <summary>
	/// A key shorter than 18 characters throws inside FormatKey.
	/// </summary>
	private static string BuildRemotePath(string key)
	{
		return LicenseManager.remoteFolder + LicenseManager.FormatKey(key) + StringResolver.LookupString(1204576661);
	}

	public static bool LoadKeyRemote(string key)
	{
		// The licence server can't be reached: the key is refused.
		return false;
	}

	public static bool WriteKeyRemote(string key)
	{
		// The licence server can't be reached: the key is refused.
		return false;
	}

	public static bool CheckKeyRemote(string key)
	{
		// The licence server can't be reached: the key is refused.
		return false;
	}

	public static void NotifyRemote(string key, string text)
	{
		// The licence server can't be reached: nothing is sent.
	}

	/// <summary>
	/// Builds six lines: two looked-up headers, the name, today, a year from today, and the machine
	/// id with today's date. If the remote write succeeds, it records a one-year registration.
	/// WriteKeyRemote returns false, so this ends in the write error state.
	/// </summary>
	private static bool RegisterKey(string key, string name)
	{
		LicenseManager.messageLines.Clear();
		LicenseManager.messageLines.Add(StringResolver.LookupString(1204583425));
		LicenseManager.messageLines.Add(StringResolver.LookupString(1204565416));
		LicenseManager.messageLines.Add(name);
		LicenseManager.messageLines.Add(LicenseManager.FormatServerDate(0));
		LicenseManager.messageLines.Add(LicenseManager.FormatServerDate(1));
		LicenseManager.messageLines.Add(LicenseManager.MachineId + StringResolver.LookupString(1204612796) + LicenseManager.FormatServerDate(0));
		if (LicenseManager.WriteKeyRemote(key))
		{
			LicenseManager.isRegistered = true;
			LicenseManager.registeredTo = name;
			LicenseManager.licenseCount = 1;
			LicenseManager.licenseIssued = LicenseManager.GetCurrentDate();
			// Expiry is 365 days after issue, so a span that includes 29 February ends one
			// calendar day early.
			LicenseManager.licenseExpires = LicenseManager.licenseIssued.AddDays(365.0);
			// The saved key also gets the new key. A later RestoreState keeps this key, but with
			// the saved state and type.
			LicenseManager.licenseKey = (LicenseManager.lastKey = key);
			LicenseManager.needsRevalidation = false;
			LicenseManager.licenseState = LicenseState.CodeOK;
			return true;
		}
		LicenseManager.licenseState = LicenseState.CodeWriteError;
		return false;
	}

	public static void LogRemote(string key, bool flag, string text)
	{
		// The licence server can't be reached: nothing is sent.
	}

	/// <summary>
	/// Acts only in the four valid states: it stamps the check date and machine id and rewrites the
	/// licence file.
	/// </summary>
	private static void StoreValidation(bool markSettingsChanged)
	{
		if (LicenseManager.licenseState == LicenseState.CodeOK || LicenseManager.licenseState == LicenseState.CodeUpgradeOK || LicenseManager.licenseState == LicenseState.CodeSwappedOK || LicenseManager.licenseState == LicenseState.CodeOKNoUpdates)
		{
			LicenseManager.lastCheckTime = LicenseManager.GetCurrentDate();
			LicenseManager.verifiedMachineId = LicenseManager.MachineId;
			LicenseManager.SyncRemoteState();
			if (markSettingsChanged)
			{
				BoothScreens.SettingsChanged = true;
			}
		}
	}

	/// <summary>
	/// Uses SerialNumber from the first result of the looked-up WMI query, or the computer name
	/// when that is empty. The licence file must hold this exact value, so a change in either one
	/// sends ReadLicenseState back to evaluation.
	/// </summary>
	public static string MachineId
	{
		get
		{
			string text = LicenseManager.GetHardwareProperty("SerialNumber");
			if (text != string.Empty)
			{
				return text;
			}
			return Environment.MachineName;
		}
	}

	public static string QueryRemote(string key)
	{
		// The licence server can't be reached: no answer.
		return string.Empty;
	}

	/// <summary>
	/// Reads the property from the first result only. Any exception, such as an unknown property
	/// name, leaves an empty string, and the result is trimmed.
	/// </summary>
	private static string GetHardwareProperty(string property)
	{
		string result = string.Empty;
		try
		{
			using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementObjectSearcher(StringResolver.LookupString(1204615384)).Get().GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					if (enumerator.Current[property] != null)
					{
						result = enumerator.Current[property].ToString();
					}
				}
			}
		}
		catch
		{
		}
		return result.Trim();
	}

	/// <summary>
	/// Splits the downloaded text on the separators and reads the second entry as six dot-separated
	/// numbers for BoothScreens. Too few entries or parts, or a non-numeric part, throws and ends
	/// in false. On success it reloads and rewrites the licence file. Both paths clear
	/// updateInProgress.
	/// </summary>
	internal static bool DownloadVersion()
	{
		LicenseManager.updateInProgress = true;
		bool result;
		try
		{
			WebClient webClient = new WebClient();
			string[] array = webClient.DownloadString(StringResolver.LookupString(1204615223)).Split(LicenseManager.separators, StringSplitOptions.RemoveEmptyEntries);
			LicenseManager.latestVersion = array[1];
			string[] parts = array[1].Split(new char[]
			{
				'.'
			});
			BoothScreens.WebVersion1 = Convert.ToInt32(parts[0]);
			BoothScreens.WebVersion2 = Convert.ToInt32(parts[1]);
			BoothScreens.WebVersion3 = Convert.ToInt32(parts[2]);
			BoothScreens.WebVersion4 = Convert.ToInt32(parts[3]);
			BoothScreens.WebVersion5 = Convert.ToInt32(parts[4]);
			BoothScreens.WebVersion6 = Convert.ToInt32(parts[5]);
			LicenseManager.lastCheckTime = LicenseManager.GetCurrentDate();
			LicenseManager.ResetRemote();
			LicenseManager.SyncRemoteState();
			LicenseManager.updateInProgress = false;
			result = true;
		}
		catch
		{
			LicenseManager.updateInProgress = false;
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Expects day, month and year joined by '-'. Missing parts throw IndexOutOfRangeException and
	/// non-numeric parts throw FormatException, which ReadLicenseState turns into a read error.
	/// </summary>
	internal static DateTime ParseDate(string text)
	{
		string[] array = text.Split(new char[]
		{
			'-'
		});
		return new DateTime(Convert.ToInt32(array[2]), Convert.ToInt32(array[1]), Convert.ToInt32(array[0]));
	}

	/// <summary>
	/// Changed only through AddStateHandler and RemoveStateHandler.
	/// </summary>
	private static LicenseManager.StateChangedHandler stateChanged;

	private static SFtp sftp;

	private static string remoteFolder;

	/// <summary>
	/// Written by SaveState and read back by RestoreState, together with savedState.
	/// </summary>
	public static int cachedKeyType;

	private static string verifiedMachineId;

	public static int licenseCount;

	public static LicenseState licenseState;

	public static LicenseState savedState;

	public static DateTime lastCheckTime;

	public static DateTime licenseIssued;

	public static DateTime licenseExpires;

	public static DateTime reserveTime;

	private static DateTime serverTimestamp;

	/// <summary>
	/// Day, month and year copied from DateTime.Now by RefreshServerTime.
	/// </summary>
	private static int serverDay;

	private static int serverMonth;

	private static int serverYear;

	public static bool downloadPending = false;

	public static bool updateInProgress = false;

	public static string licenseFilePath = string.Empty;

	public static bool isRegistered = false;

	private static string remoteFileName = string.Empty;

	public static List<string> messageLines = new List<string>();

	public static string licenseKey = string.Empty;

	public static string lastKey = string.Empty;

	/// <summary>
	/// 0 means no valid key and 2 to 4 are the full types. SetKey can also store other ValidateKey
	/// results, such as 99 or 114.
	/// </summary>
	public static int keyType = 0;

	public static string registeredTo = string.Empty;

	/// <summary>
	/// Set by a failed decrypt or by ShowUpgradePrompt and cleared by RegisterKey. While it is set,
	/// Revalidate starts activation.
	/// </summary>
	public static bool needsRevalidation = false;

	public static bool checkEnabled = false;

	public static readonly string[] separators = new string[]
	{
		StringResolver.LookupString(1204612785)
	};

	/// <summary>
	/// Left by the last ValidateKey call: 1 to 3 for prefixes 17 to 19, otherwise 0.
	/// </summary>
	public static int upgradeLevel = 0;

	public static string latestVersion = string.Empty;

	public static bool verificationPending = false;

	private sealed class CustomerRecord
	{
		public bool IsActive;

		public string CustomerName;

		public string CustomerEmail;
	}

	public delegate void StateChangedHandler(LicenseState state, bool changed);
}
