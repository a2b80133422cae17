// Stand-in for the SaveGameMaster save plug-in: profiles and numbered save slots, kept in plain text
// files under one folder so that they outlive the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class SaveGameInfo {
	public int saveNum;
	public string name;
	public DateTime timeStamp;
}

public class SaveGameMaster : MonoBehaviour {
	/// <summary>The folder that holds the files; the host may set another.</summary>
	public static string folder = "saves";
	public static SaveGameMaster instance;
	/// <summary>When on, quitting saves the active profile into slot 0.</summary>
	public bool autoSaveOnExit;

	class Record {
		public string profile, level, description;
		public int slot;
		public DateTime time;
	}

	/// <summary>The plug-in lives on through scene loads: a new scene's copy keeps the auto-save setting.</summary>
	void Awake() {
		if (!ReferenceEquals(instance, null)) autoSaveOnExit = instance.autoSaveOnExit;
		instance = this;
	}

	void OnApplicationQuit() {
		string profile = GetActiveProfile();
		if (autoSaveOnExit && profile != "") Save(profile, 0, "Autosave");
	}

	static string PathOf(string file) {
		Directory.CreateDirectory(folder);
		return Path.Combine(folder, file);
	}

	static List<string> ReadLines(string file) {
		string path = PathOf(file);
		return File.Exists(path) ? File.ReadAllLines(path).Where(l => l != "").ToList() : new List<string>();
	}

	static List<Record> ReadSaves() {
		return ReadLines("saves.txt").Select(l => l.Split('\t')).Select(f => new Record {
			profile = f[0], slot = int.Parse(f[1]), time = new DateTime(long.Parse(f[2])), level = f[3], description = f[4]
		}).ToList();
	}

	static void WriteSaves(IEnumerable<Record> saves) {
		File.WriteAllLines(PathOf("saves.txt"), saves.Select(r => string.Join("\t", r.profile, r.slot, r.time.Ticks, r.level, r.description)));
	}

	public static void CreateProfile(string profile) {
		if (FindProfileNum(profile) == -1) File.AppendAllLines(PathOf("profiles.txt"), new[] { profile });
	}

	/// <summary>The profile names, in the order they were made.</summary>
	public static string[] GetProfiles() { return ReadLines("profiles.txt").ToArray(); }

	public static int GetProfileCount() { return GetProfiles().Length; }

	/// <summary>The profile's index, or -1 when there is none of that name.</summary>
	public static int FindProfileNum(string profile) { return Array.IndexOf(GetProfiles(), profile); }

	public static void SetActiveProfile(string profile) { File.WriteAllText(PathOf("active.txt"), profile); }

	public static string GetActiveProfile() {
		string path = PathOf("active.txt");
		return File.Exists(path) ? File.ReadAllText(path) : "";
	}

	/// <summary>Deletes the profile with its saves in slots 0 to maxSlot.</summary>
	public static void DeleteProfile(string profile, int maxSlot) {
		WriteSaves(ReadSaves().Where(r => !(r.profile == profile && r.slot >= 0 && r.slot <= maxSlot)));
		File.WriteAllLines(PathOf("profiles.txt"), GetProfiles().Where(p => p != profile));
		if (GetActiveProfile() == profile) File.Delete(PathOf("active.txt"));
	}

	public static string[] GetProfilesWithSaves() {
		List<Record> saves = ReadSaves();
		return GetProfiles().Where(p => saves.Any(r => r.profile == p)).ToArray();
	}

	public static bool SaveGameExists(string profile, int slot) {
		return ReadSaves().Any(r => r.profile == profile && r.slot == slot);
	}

	public static int GetSaveGameCount(string profile, int maxSlot) { return GetSaveGames(profile, maxSlot).Length; }

	/// <summary>The profile's saves in slots 0 to maxSlot, by slot.</summary>
	public static SaveGameInfo[] GetSaveGames(string profile, int maxSlot) {
		return ReadSaves().Where(r => r.profile == profile && r.slot >= 0 && r.slot <= maxSlot).OrderBy(r => r.slot)
			.Select(r => new SaveGameInfo { saveNum = r.slot, name = r.description, timeStamp = r.time }).ToArray();
	}

	public static void ClearSaveGame(string profile, int slot) {
		WriteSaves(ReadSaves().Where(r => !(r.profile == profile && r.slot == slot)));
	}

	/// <summary>The first free slot from 1 up.</summary>
	public static int GetNextSlotNum(string profile) {
		var used = new HashSet<int>(ReadSaves().Where(r => r.profile == profile).Select(r => r.slot));
		int slot = 1;
		while (used.Contains(slot)) slot++;
		return slot;
	}

	/// <summary>Records the description, the time and the loaded level in that slot, making the profile where it is missing.</summary>
	public void Save(string profile, int slot, string description) {
		CreateProfile(profile);
		List<Record> saves = ReadSaves().Where(r => !(r.profile == profile && r.slot == slot)).ToList();
		saves.Add(new Record { profile = profile, slot = slot, time = DateTime.Now, level = Application.loadedLevelName, description = description });
		WriteSaves(saves);
	}

	/// <summary>Makes the profile active and loads the level that the save recorded.</summary>
	public void Load(string profile, int slot) {
		Record save = ReadSaves().FirstOrDefault(r => r.profile == profile && r.slot == slot);
		if (save == null) return;
		SetActiveProfile(profile);
		Application.LoadLevel(save.level);
	}
}
