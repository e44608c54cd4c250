using UnityEngine;

public class RagdollDisappearnce : MonoBehaviour {
	public SkinnedMeshRenderer[] meshRenderes;
	public Material[] materialsList;
	Material[] MeshMaterialsList;
	float alpha = 1.0f;
	float speed = 0.35f;
	bool enableDisappearnce;

	/// <summary>
	/// Alpha is reset so a reused body starts opaque, and fading starts 2 s later.
	/// </summary>
	void OnEnable() {
		alpha = 1f;
		Invoke ("activate",2.0f);
	}

	void activate() {
		for(int j = 0;j<meshRenderes.Length;j++){
			MeshMaterialsList = meshRenderes[j].materials;
			for (int i = 0; i < materialsList.Length; i++) {
				// Instanced copies keep the fade from changing the shared materials; the copies of an
				// earlier activation are destroyed. Each renderer needs at least materialsList.Length
				// material slots.
				Material mat = Instantiate(materialsList[i]) as Material;
				Destroy(MeshMaterialsList[i]);
				MeshMaterialsList[i] = mat;
				MeshMaterialsList[i].color = new Color(MeshMaterialsList[i].color.r,MeshMaterialsList[i].color.g,MeshMaterialsList[i].color.b,alpha);
			}
			 meshRenderes[j].materials  = MeshMaterialsList;
		}
		enableDisappearnce = true;
	}
	void FixedUpdate() {
		if(enableDisappearnce) {
		   // At 0.35 per second, alpha goes from 1 to 0 in about 2.9 s. Inside FixedUpdate,
		   // Time.deltaTime is the fixed step.
		   alpha -= speed * Time.deltaTime;
			for(int j = 0;j<meshRenderes.Length;j++){
				Material[] materials = meshRenderes[j].materials;
				for (int i = 0; i < materials.Length; i++) {
					materials[i].color = new Color(materials[i].color.r,materials[i].color.g,materials[i].color.b,alpha);
				}
			}
		}
	}


}
