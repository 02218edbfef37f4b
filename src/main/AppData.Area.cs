using data_kasa;
using java.io;

namespace main{
/// <summary>
/// The four shopping areas: loading, new game, save and load.
/// </summary>
public partial class AppData{

	public ApartArea[] apart_area;

	partial void LoadAreas(){
		apart_area = LoadRows("apart_area", (no, src) => new ApartArea(no, src));
		ApartArea.SetTaskData(apart_area, GetProjects());
	}

	// apart_project as the array SetTaskData takes.
	ApartProject2[] GetProjects(){
		ApartProject2[] projects = new ApartProject2[apart_project.Size()];
		for(int i=0; i<projects.Length; ++i){
			projects[i] = (ApartProject2)apart_project.ElementAt(i);
		}
		return projects;
	}

	partial void NewGameAreas(){
		for(int i=0; i<apart_area.Length; ++i){
			apart_area[i].NewGame();
		}
	}

	partial void SerializeAreas(OutputStream os){
		for(int i=0; i<apart_area.Length; ++i){
			apart_area[i].Serialize(os);
		}
	}

	// The project lists are not saved, so they are rebuilt after loading.
	partial void DeserializeAreas(InputStream stream){
		for(int i=0; i<apart_area.Length; ++i){
			apart_area[i].Deserialize(stream);
		}
		ApartArea.SetTaskData(apart_area, GetProjects());
	}
}
}
