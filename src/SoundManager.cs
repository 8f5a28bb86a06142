/*
 * Exposes the scene's audio sources through static play methods, so any script can trigger a sound
 * without holding a reference. Awake copies each inspector-assigned source into a matching static
 * field, so the methods work only after this component has woken, and a later instance replaces
 * the sources. Most methods stop a source that is already playing and start it again, so the clip
 * restarts from its beginning; the kick-out sound instead plays only when idle.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource kickSound;
    public AudioSource kickShoeSound;
    public AudioSource hitGlove;
    public AudioSource holdSound;
    public AudioSource booSound;
    public AudioSource cheerSound;
    public AudioSource whitsleSound;
    public AudioSource buySuccessfulSound;
    public AudioSource getCoinsSound;
    public AudioSource notEnoughCoinsSound;
    public AudioSource hitGoalpostSound;
    public AudioSource kickoutSound; //"hello youtube" sound
    public AudioSource sloganHoldSound; // slogan sound when hold button
    public AudioSource sloganBlockSound; // slogan sound when block ball

    /// <summary>
    /// Static copies of the fields above, filled in Awake and read by every Play method.
    /// </summary>
    static AudioSource KickSound;
    static AudioSource KickShoeSound;
    static AudioSource HitGlove;
    static AudioSource HoldSound;
    static AudioSource BooSound;
    static AudioSource CheerSound;
    static AudioSource WhitsleSound;
    static AudioSource BuySuccessfulSound;
    static AudioSource GetCoinsSound;
    static AudioSource NotEnoughCoinsSound;
    static AudioSource HitGoalpostSound;
    static AudioSource KickoutSound;
    static AudioSource SloganHoldSound;
    static AudioSource SloganBlockSound;

    /// <summary>
    /// Runs before any Start in the scene, so scripts that play sounds from Start or later find the
    /// sources set.
    /// </summary>
    void Awake()
    {
        KickSound = kickSound;
        KickShoeSound = kickShoeSound;
        HitGlove = hitGlove;
        HoldSound = holdSound;
        BooSound = booSound;
        CheerSound = cheerSound;
        WhitsleSound = whitsleSound;
        BuySuccessfulSound = buySuccessfulSound;
        GetCoinsSound = getCoinsSound;
        NotEnoughCoinsSound = notEnoughCoinsSound;
        HitGoalpostSound = hitGoalpostSound;
        KickoutSound = kickoutSound;
        SloganHoldSound = sloganHoldSound;
        SloganBlockSound = sloganBlockSound;
    }

    /// <summary>
    /// Stop followed by Play means each new kick restarts the clip from its start.
    /// </summary>
    public static void PlayKickSound()
    {
        if (KickSound.isPlaying)
        {
            KickSound.Stop();
        }
        KickSound.Play();
    }

    public static void PlayKickShoeSound()
    {
        if (KickShoeSound.isPlaying)
        {
            KickShoeSound.Stop();
        }
        KickShoeSound.Play();
    }

    public static void PlayHitGlove()
    {
        if (HitGlove.isPlaying)
        {
            HitGlove.Stop();
        }
        HitGlove.Play();
    }

    public static void PlayHoldSound()
    {
        if (HoldSound.isPlaying)
        {
            HoldSound.Stop();
        }
        HoldSound.Play();
    }

    public static void PlayBooSound()
    {
        if (BooSound.isPlaying)
        {
            BooSound.Stop();
        }
        BooSound.Play();
    }

    public static void PlayCheerSound()
    {
        if (CheerSound.isPlaying)
        {
            CheerSound.Stop();
        }
        CheerSound.Play();
    }

    /// <summary>
    /// Called by the spawners for each spawned ball, except during a three-ball burst, which plays
    /// it once up front.
    /// </summary>
    public static void PlayWhitsleSound()
    {
        if (WhitsleSound.isPlaying)
        {
            WhitsleSound.Stop();
        }
        WhitsleSound.Play();
    }

    public static void PlayBuySuccessfulSound()
    {
        if (BuySuccessfulSound && BuySuccessfulSound.isPlaying)
        {
            BuySuccessfulSound.Stop();
        }
        BuySuccessfulSound.Play();
    }

    public static void PlayGetCoinsSound()
    {
        if (GetCoinsSound && GetCoinsSound.isPlaying)
        {
            GetCoinsSound.Stop();
        }
        GetCoinsSound.Play();
    }

    public static void PlayNotEnoughCoinsSound()
    {
        if (NotEnoughCoinsSound && NotEnoughCoinsSound.isPlaying)
        {
            NotEnoughCoinsSound.Stop();
        }
        NotEnoughCoinsSound.Play();
    }

    public static void PlayHitGoalpostSound()
    {
        if (HitGoalpostSound && HitGoalpostSound.isPlaying)
        {
            HitGoalpostSound.Stop();
        }
        HitGoalpostSound.Play();
    }

    public static void PlayKickoutSound()
    {
        // Unlike the others, this one never interrupts itself: a call while the clip plays does
        // nothing, and an unassigned source is skipped.
        if (KickoutSound && !KickoutSound.isPlaying)
        {
            KickoutSound.Play();
        }
    }

    public static void PlaySloganHoldSound()
    {
        if (SloganHoldSound && SloganHoldSound.isPlaying)
        {
            SloganHoldSound.Stop();
        }
        SloganHoldSound.Play();
    }

    public static void PlaySloganBlockSound()
    {
        if (SloganBlockSound && SloganBlockSound.isPlaying)
        {
            SloganBlockSound.Stop();
        }
        SloganBlockSound.Play();
    }

}
