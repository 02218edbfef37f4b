using data_kasa;
using bririlin.unity.util;
using java.io;

namespace main{
/// <summary>
/// New game and the save files: game.sav (the game) and system.sav (settings, high score), in the
/// folder named by GAME_SAVE_DIR (default ~/.dept_store_game).
/// </summary>
public partial class AppData{

	const string GAME_FILE = "game.sav";
	const string SYSTEM_FILE = "system.sav";
	// save_.ints slot of the month's sale (TestForm.GetSaleTenant); none without a field.
	const int SALE_SLOT = 4;

	// Read on every call, so the folder can be set after start.
	static string SavePath(string file){
		string dir = System.Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
		if(string.IsNullOrEmpty(dir)){
			dir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".dept_store_game");
		}
		return System.IO.Path.Combine(dir, file);
	}

	/// <summary>
	/// Year 0, month 0, the starting funds and the default store name; then the player and areas.
	/// </summary>
	public void NewGame(){
		save_ = new Property(32, 4, 4);
		save_.lngs[0] = START_MONEY;
		save_.strs[0] = "ﾃﾞﾊﾟｰﾄ";
		PlayerData.GetInstance().NewGame();
		for(int i=0; i<apart_area.Length; ++i){
			apart_area[i].NewGame();
		}
	}

	/// <summary>
	/// Writes the save record (with the field's sale), the player and each area. It may throw;
	/// the callers catch.
	/// </summary>
	public void SaveGame(){
		OutputStream os = OpenWrite(GAME_FILE);
		save_.ints[SALE_SLOT] = frmTest_?.GetSaleTenant() ?? 0;
		save_.Serialize(os);
		PlayerData.GetInstance().Serialize(os);
		for(int i=0; i<apart_area.Length; ++i){
			apart_area[i].Serialize(os);
		}
		os.Close();
	}

	/// <summary>
	/// The code does not say what the flag means; here true also saves the system record.
	/// </summary>
	public void SaveGame(bool withSystem){
		SaveGame();
		if(withSystem){
			SaveSystem();
		}
	}

	public void SaveSystem(){
		OutputStream os = OpenWrite(SYSTEM_FILE);
		sysSave_.Serialize(os);
		os.Close();
	}

	public bool HasGameSave(){
		return System.IO.File.Exists(SavePath(GAME_FILE));
	}

	/// <summary>
	/// Reads game.sav in the order SaveGame wrote it. False when there is no save.
	/// </summary>
	public bool LoadGame(){
		if(!HasGameSave()){
			return false;
		}
		InputStream stream = OpenRead(GAME_FILE);
		save_.Deserialize(stream);
		PlayerData.GetInstance().Deserialize(stream);
		for(int i=0; i<apart_area.Length; ++i){
			apart_area[i].Deserialize(stream);
		}
		stream.Close();
		frmTest_?.SetSaleTenant(save_.ints[SALE_SLOT]);
		return true;
	}

	/// <summary>
	/// Reads system.sav if there is one; otherwise the defaults stay.
	/// </summary>
	public void LoadSystem(){
		if(!System.IO.File.Exists(SavePath(SYSTEM_FILE))){
			return;
		}
		InputStream stream = OpenRead(SYSTEM_FILE);
		sysSave_.Deserialize(stream);
		stream.Close();
	}

	/// <summary>
	/// Deletes the game save only; the system record stays.
	/// </summary>
	public void DeleteGame(){
		string path = SavePath(GAME_FILE);
		if(System.IO.File.Exists(path)){
			System.IO.File.Delete(path);
		}
	}

	// Creates the save folder if needed.
	static OutputStream OpenWrite(string file){
		string path = SavePath(file);
		System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
		return new OutputStream(new System.IO.FileStream(path, System.IO.FileMode.Create));
	}

	static InputStream OpenRead(string file){
		return new InputStream(new System.IO.FileStream(SavePath(file), System.IO.FileMode.Open, System.IO.FileAccess.Read));
	}
}
}
