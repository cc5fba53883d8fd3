/// <summary>
/// Gives the renderer textures[n] when the loaded level's name is built from n, zero padding and i,
/// and returns BoxType.METAL.
/// </summary>
[System.Serializable]
public class FixTexture : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture[] textures = new UnityEngine.Texture[6];

	public BoxType Start (){
		string levelName = UnityEngine.Application.loadedLevelName;
		for(int n = 0; n < 6; ++n){
			string str = "00";
			for (int i = 0; i < 30; ++i){
				if (i >= 10)
				  str = "0";
				// For example, n 2 with i 5 gives 2005, and with i 12 gives 2012.
				string levelFixed = n+str+i;
				if (levelFixed == levelName)
				  this.renderer.material.mainTexture = textures[n];
			}
		}
		return BoxType.METAL;
	}
	
	public void Main(){}
}
