/*
 * Animates a dropped item icon. Drop sets the icon, makes it opaque, puts it at the start position
 * and throws it up and to the right under gravity. Invoke then calls Effect at 0.5 s and Hide at 1
 * s, which starts a fade-out. When the fade ends, OnFinished restores the hidden resting state
 * that Start and an unknown item also use.
 */
using UnityEngine;

public class AdventureBattle_DropItem : MonoBehaviour {

    public TweenAlpha ta;
    public Rigidbody2D rb2D;
    public float force;
    public UISprite spr_item;
    public GameObject fx_drop;
    public Transform targetGround;

    public Vector3 initPos;

	void Start () {
        // 초기위치 설정
        ta.value = 0f;
        // Only the y is derived: 110 units above the ground's local y, so a ground at -200 gives
        // -90. x keeps its inspector value and z is forced to 0.
        initPos = new Vector3(initPos.x, targetGround.localPosition.y + 110f, 0f);
    }
	
	public void Drop (int item_id) {
        var itemInfo = Singleton<CSVDataManager>.instance.GetItemInfo(item_id);

        if (itemInfo == null)
        {
            ta.value = 0f;
            rb2D.gravityScale = 0f;
            transform.localPosition = initPos;
            return;
        }

        spr_item.spriteName = itemInfo.icon;
        ta.value = 1f;
        rb2D.gravityScale = 1f;
        rb2D.velocity = new Vector2(0f, 0f);
        transform.localPosition = initPos;
        force = 200f;
        // Velocity is zeroed first so every throw starts the same: (1, 1.8) normalized times 200
        // is about (97, 175).
        rb2D.AddForce(new Vector2(1f, 1.8f).normalized * force);

        // 지면 닿았을 때 이펙트
        Invoke("Effect", 0.5f);

        // Finish
        Invoke("Hide", 1f);
    }

    void Effect()
    {
        GameObject go = Instantiate(fx_drop, transform.position, Quaternion.identity) as GameObject;
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_skill_up);
    }

    void Hide()
    {
        rb2D.velocity = new Vector2(0f, 0f);

        // Clearing first keeps a single finish callback across repeated drops. The handler and
        // both Invoke targets are bound by name, so renaming those methods fails without a compile
        // error.
        ta.onFinished.Clear();
        ta.AddOnFinished(new EventDelegate(this, "OnFinished"));

        ta.ResetToBeginning();
        ta.from = 1f;
        ta.to = 0f;
        ta.PlayForward();
    }

    void OnFinished()
    {
        ta.value = 0f;
        rb2D.gravityScale = 0f;
        transform.localPosition = initPos;
    }
}
