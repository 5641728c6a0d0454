/*
 * Shows one pet's thumbnail, grade, skill, level and status mark, and runs an optional callback
 * once the popup finishes hiding.
 */
using UnityEngine;

public class GachaPetPopup : PopupBehaviour {
    public UITexture thumbnail;
    public UISprite grade;
    public UISysFontLabel petName;
    public UISysFontLabel petSkill;
    public UILabel petLevel;
	public UISprite newTag;
	public System.Action onClose;
    public ParticleEffect bgParticle;

    public void Set(UserPetData data, bool particle) {
        thumbnail.mainTexture = Resources.Load(data.GetThumbnailPath()) as Texture2D;
        petName.text = data.Name;
        petSkill.text = data.GetSkill(0).GetDescription(data.Level);
        petLevel.text = "Lv."+data.Level;
        grade.spriteName = "class_"+data.grade;
		// Level 1 gets the new mark, the maximum level gets the level-max mark and any other level
		// gets the level-up mark. Level 1 is tested first.
		if (data.Level == 1) {
			newTag.spriteName = "mark_new";
		} else if (data.Level == PetInfo.MAX_LEVEL) {
			newTag.spriteName = "mark_levelmax";
		} else {
			newTag.spriteName = "mark_levelup";
		}
        if (particle) bgParticle.StartEffect();
        else bgParticle.Stop();
    }

    public override void Init() {
    }

	protected override void OnHideEnd () {
		base.OnHideEnd();
		// onClose is not cleared here, so it runs again on every later hide.
		if (onClose != null) onClose();
	}
}
