/*
 * Keeps installer state in the registry under Software\Zalvonix. CreateRegistryInformation first
 * records, for each selected ExcelAddin or OfficeAddin component, an older add-in folder to
 * re-enable later, and then saves the marked UserConfigurations members to the 64-bit key. Saving,
 * loading and deleting all walk the same reflected member list and use the same value name, which
 * is the attribute's customName or else the member name. An optional converter type is created per
 * member, and its WriteConverter or ReadConverter method is called by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Linq;


namespace DorroVik
{
	public static class ZalvonixRegistry
	{
		/// <summary>
		/// Always returns a writable key in the 64-bit view, creating Software\Zalvonix when
		/// missing.
		/// </summary>
		public static RegistryKey OpenOrCreateZalvonixRegistryKey()
		{
			// The 64-bit view keeps a 32-bit process from being redirected to WOW6432Node, so both
			// bitnesses reach the same key.
			RegistryKey regLocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
			var zalvonixBasePath = "Software\\Zalvonix";
			// The caller owns the returned key and disposes it, as CreateRegistryInformation does
			// with its using block.
			return (regLocalMachine.OpenSubKey(zalvonixBasePath, true) ?? regLocalMachine.CreateSubKey(zalvonixBasePath));
		}
		internal static void CreateRegistryInformation()
		{
			foreach (Component component in UserConfigurations.selectedClientComponents)
			{
				// Any name other than ExcelAddin maps to OfficeAddin here, but the check below
				// skips every component except these two.
				ExcelAddinRegister.ProductDirectoryType productType = component.Name == "ExcelAddin" ? ExcelAddinRegister.ProductDirectoryType.ExcelAddin : ExcelAddinRegister.ProductDirectoryType.OfficeAddin;
				if (component.Name == "ExcelAddin" || component.Name == "OfficeAddin")
				{
					// Picks the first found add-in folder that is not this installation's own
					// folder, as the older one to re-enable later; null when there is none.
					var oldPath = ExcelAddinRegister.findCurrentExcelInstallationPaths(productType).FirstOrDefault(x => x != Path.Combine(UserConfigurations.installationDirectory, component.FileName) && x != Path.Combine(UserConfigurations.uninstallationDirectory, component.FileName));
					switch (component.Name)
					{
						case "ExcelAddin":
							UserConfigurations.PreviousExcelAddinPath = oldPath;
							break;
						case "OfficeAddin":
							UserConfigurations.PreviousOfficeAddinPath = oldPath;
							break;
					}
				}
			}
			// Saving comes after the loop, so the previous-path members set above are stored if
			// they carry the attribute.
			using (var registryKey = OpenOrCreateZalvonixRegistryKey())
			{
				SaveUserConfigurations(registryKey);
			}
		}

		/// <summary>
		/// The older suite's key lives in the 32-bit view; OpenSubKey returns null when the key is
		/// absent, so callers must check for null.
		/// </summary>
		public static RegistryKey OpenOldZalvonixRegistryKey()
		{
			RegistryKey regLocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
			var zalvonixBasePath = "Software\\Zalvonix\\PaloSuite";
			return (regLocalMachine.OpenSubKey(zalvonixBasePath, true));
		}

		/// <summary>
		/// Public static fields and properties of UserConfigurations that carry
		/// SavePropertyValueAttribute, fields first.
		/// </summary>
		private static IEnumerable<MemberInfo> GetSavePropertyValueAttributeProperties()
		{
			var fields = typeof(UserConfigurations).GetFields().Where(
				x => Attribute.IsDefined(x, typeof(SavePropertyValueAttribute))).Cast<MemberInfo>();
			var properties = typeof(UserConfigurations).GetProperties().Where(
				x => Attribute.IsDefined(x, typeof(SavePropertyValueAttribute))).Cast<MemberInfo>();
			return fields.Concat(properties);
		}
		public static void SaveUserConfigurations(RegistryKey registryKey)
		{
			foreach (var property in GetSavePropertyValueAttributeProperties())
			{
				// First() cannot fail because the member list is already filtered on this
				// attribute.
				var attribute = property.GetCustomAttributes(typeof(SavePropertyValueAttribute), true).First() as SavePropertyValueAttribute;
				// ReadOnly members are loaded but never saved; a null value after conversion
				// deletes the stored value.
				if (attribute.mode != SavePropertyValueAttribute.SavePropertyMode.ReadOnly)
				{
					string valueName = attribute.customName ?? property.Name;

					// Only static members are read, hence the null target.
					var value = (property is FieldInfo ? (property as FieldInfo).GetValue(null) : (property as PropertyInfo).GetValue(null));
					if (attribute.converter != null)
					{
						var converterInstance = Activator.CreateInstance(attribute.converter);
						// The converter needs a parameterless constructor and a WriteConverter
						// method taking one argument.
						value = attribute.converter.GetMethod("WriteConverter").Invoke(converterInstance, new object[] { value });
					}
					if (value != null)
					{
						// SetValue picks the registry kind from the runtime type, for example an
						// int becomes a DWORD and a string becomes REG_SZ.
						registryKey.SetValue(valueName, value);
					}
					else
					{
						registryKey.DeleteValue(valueName, false);
					}
				}
			}
		}
		public static void LoadUserConfigurations(RegistryKey registryKey)
		{
			foreach (var property in GetSavePropertyValueAttributeProperties())
			{
				var attribute = property.GetCustomAttributes(typeof(SavePropertyValueAttribute), true).First() as SavePropertyValueAttribute;
				if (attribute.mode != SavePropertyValueAttribute.SavePropertyMode.WriteOnly)
				{
					string valueName = attribute.customName ?? property.Name;

					var value = registryKey.GetValue(valueName);

					// A missing registry value leaves the member at its current value.
					if (value != null)
					{
						if (attribute.converter != null)
						{
							var converterInstance = Activator.CreateInstance(attribute.converter);
							// Without a converter the raw registry object is assigned directly, so
							// the member type must match it; a DWORD, for example, reads back as
							// int.
							value = attribute.converter.GetMethod("ReadConverter").Invoke(converterInstance, new object[] { value });
						}

						if (property is FieldInfo)
						{
							(property as FieldInfo).SetValue(null, value);
						}
						else
						{
							(property as PropertyInfo).SetValue(null, value);
						}
					}
				}
			}
		}
		public static void DeleteUserConfigurations(RegistryKey registryKey)
		{
			foreach (var property in GetSavePropertyValueAttributeProperties())
			{
				var attribute = property.GetCustomAttributes(typeof(SavePropertyValueAttribute), true).First() as SavePropertyValueAttribute;
				// Wipe removes every stored value, not just those marked for uninstall.
				if (attribute.uninstall || UserConfigurations.Wipe)
				{
					string valueName = attribute.customName ?? property.Name;

					// The false argument means a value that is already absent is ignored rather
					// than raising an error.
					registryKey.DeleteValue(valueName, false);
				}
			}
		}
		public static bool IsTrialInstalled()
		{
			return UserConfigurations.IsTrialInstalled;
		}
	}
}
