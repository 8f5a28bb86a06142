using System.Reflection;
using UnityEngine;

// One-line builders for scene objects, and the prefabs both game scenes share (blank placeholder art:
// no meshes or textures, Renderers only where scripts touch colours).
public static class B
{
	public static GameObject Obj(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Obj(string name, Vector3 pos, Transform parent = null, string tag = null)
	{
		GameObject go = Obj(name, parent, tag);
		go.transform.position = pos;
		return go;
	}

	public static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	// A button: an object named as its script, holding the script and a UIButton.
	public static T Btn<T>(Transform parent, string name = null) where T : Component
	{
		GameObject go = Obj(name ?? typeof(T).Name, parent);
		go.AddComponent<UIButton>();
		return go.AddComponent<T>();
	}

	public static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel l = Add<UILabel>(name, parent);
		l.text = text;
		return l;
	}

	// An OnOff panel: starts hidden (inactive); PanelControl.Show activates it with all its children.
	public static PanelControl Panel(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go.AddComponent<PanelControl>();
	}

	public static AudioSource Sound(GameObject go, string clip, float length)
	{
		AudioSource s = go.AddComponent<AudioSource>();
		s.clip = AudioClip.Create(clip, length);
		return s;
	}

	// private [SerializeField] fields set in the inspector
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	// removes itself after the given seconds
	public static void Dies(GameObject go, float seconds)
	{
		go.AddComponent<AutoDestroy>().destroyAfterSeconds = seconds;
	}
}

// Prefabs live outside the scenes (Engine.CreatePrefab) and survive scene loads; they are made again after Engine.Reset.
public static class Prefabs
{
	// indexed like the enums: BallModel, BallEffect (0 = none: null), Gloves, Players
	public static GameObject[] Balls, Effects, Gloves, Players;
	public static GameObject BallLife, BallShoe, BallStatic, HintPoint, HitEffect;
	public static GameObject Slogan, AddCoins, Combo, Notice, Banana, Thunder, Cornerball, ThreeBall, RealFake, Ready, Go, LevelUp, MoneyUnlock, Unlock;

	public static void Ensure()
	{
		if (HintPoint) return;
		HintPoint = Engine.CreatePrefab("HintPoint");
		HintPoint.AddComponent<Renderer>();
		HintPoint.AddComponent<HintPoint>();

		HitEffect = Engine.CreatePrefab("HitEffect");
		HitEffect.AddComponent<ParticleSystem>();
		HitEffect.AddComponent<Renderer>();
		FadeInOutParticle fp = HitEffect.AddComponent<FadeInOutParticle>();
		fp.fadeInDuration = 0.1f; fp.fadeOutTime = 0.3f; fp.fadeOutDuration = 0.5f;
		B.Dies(HitEffect, 1f);

		Balls = new GameObject[System.Enum.GetValues(typeof(BallModel)).Length];
		for (int i = 0; i < Balls.Length; i++) Balls[i] = Ball(((BallModel)i).ToString(), typeof(Soccer));
		BallLife = Ball("SoccerLife", typeof(SoccerAddLife));
		BallShoe = Ball("SoccerShoe", typeof(SoccerShoe));
		BallStatic = Ball("SoccerStatic", typeof(SoccerStatic));

		Effects = new GameObject[System.Enum.GetValues(typeof(BallEffect)).Length];
		for (int i = 1; i < Effects.Length; i++)
		{
			GameObject e = Engine.CreatePrefab(((BallEffect)i).ToString());
			e.tag = "Effect";
			e.AddComponent<ConstrainSimple>().lockY = false;
			e.AddComponent<TrailRenderer>();
			FadeInOutTrail f = e.AddComponent<FadeInOutTrail>();
			f.fadeInDuration = 0.2f; f.fadeOutTime = 3f; f.fadeOutDuration = 0.5f;
			B.Dies(e, 4f);
			Effects[i] = e;
		}

		Gloves = new GameObject[System.Enum.GetValues(typeof(Gloves)).Length];
		for (int i = 0; i < Gloves.Length; i++)
		{
			Gloves[i] = Engine.CreatePrefab(((Gloves)i).ToString());
			Gloves[i].AddComponent<Renderer>();
			Gloves[i].AddComponent<GlovesRotate>();
		}

		// a kicker: runs up with the ball and goes; StoreManager's preview needs the BoxCollider and SphereCollider+Renderer
		Players = new GameObject[System.Enum.GetValues(typeof(Players)).Length];
		for (int i = 0; i < Players.Length; i++)
		{
			GameObject p = Engine.CreatePrefab(((Players)i).ToString());
			p.AddComponent<Player>().playerAnimation = p.AddComponent<Animation>();
			B.Dies(p, 2f);
			B.Obj("Body", p.transform).AddComponent<BoxCollider>();
			GameObject head = B.Obj("Head", p.transform);
			head.AddComponent<SphereCollider>();
			head.AddComponent<Renderer>();
			Players[i] = p;
		}

		// Display's popups: a label (or sprite) that removes itself
		Slogan = Popup("LabelSlogan", 1f);
		AddCoins = Popup("LabelAddCoins", 1f);
		Combo = Popup("LabelCombo", 1f);
		Notice = Popup("LabelNotice", 1.5f);
		Banana = Popup("SpriteBanana", 1.5f);
		Thunder = Popup("SpriteThunder", 1.5f);
		Cornerball = Popup("SpriteCornerball", 1.5f);
		ThreeBall = Popup("Sprite3Ball", 1.5f);
		RealFake = Popup("SpriteRealFake", 1.5f);
		Ready = Popup("LabelReady", 1f, "Ready");
		Ready.AddComponent<LabelReady>();
		Go = Popup("LabelGo", 0.6f, "Go!");
		Go.AddComponent<LabelGo>();
		LevelUp = Popup("SpriteLevelUp", 1.5f, "Level up!");
		LevelUp.AddComponent<LevelUpSprite>();
		// both end the level-up pause: UnlockSprite shows an ad and Ready again
		MoneyUnlock = Popup("SpriteMoneyUnlock", 1.5f);
		MoneyUnlock.AddComponent<UnlockSprite>();
		Unlock = Popup("SpriteUnlock", 1.5f);
		Unlock.AddComponent<UnlockSprite>();
	}

	// root tagged Soccer, one level below it the ball script with its physics and renderer (GlovesHit checks the tag)
	static GameObject Ball(string name, System.Type script)
	{
		GameObject root = Engine.CreatePrefab(name);
		root.tag = "Soccer";
		GameObject ball = B.Obj("Ball", root.transform, "Soccer");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<ConstantForce>();
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<Renderer>();
		((Soccer)ball.AddComponent(script)).hintPoint = HintPoint;
		return root;
	}

	static GameObject Popup(string name, float seconds, string text = "")
	{
		GameObject go = Engine.CreatePrefab(name);
		go.AddComponent<UILabel>().text = text;
		B.Dies(go, seconds);
		return go;
	}
}
