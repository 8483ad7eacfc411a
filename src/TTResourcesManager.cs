/*
 * Loads weapon, explosion, audio and portrait assets from Unity Resources into lookup dictionaries
 * keyed by enum identifiers. The private constructor does all the loading, and it runs when the
 * static shared instance is created, at the latest when shared is first read. Callers look assets
 * up through the readonly dictionaries. A path that Resources.Load cannot find still gets an
 * entry, holding null.
 */
using System.Collections.Generic;
using UnityEngine;

public class TTResourcesManager {
    //Singleton
    public static TTResourcesManager shared = new TTResourcesManager();

    //Dependencies
    public readonly Dictionary<TTWeaponIdentifier, GameObject> weapon;

    /// <summary>
    /// Paths are relative to a Resources folder and carry no file extension, as Resources.Load
    /// expects; each explosion name is appended to this prefix, e.g. "Prefabs/Explosions/" +
    /// "LittleExplosion".
    /// </summary>
    private const string explosionBaseUrl = "Prefabs/Explosions/";
    public readonly Dictionary<TTExplosion, GameObject> explosion;

    /// <summary>
    /// Joined with each clip name, so "Audio/" + "jump4" gives "Audio/jump4".
    /// </summary>
    private const string audioBaseUrl = "Audio/";
    public readonly Dictionary<TTAudioIdentifier, AudioClip> audios;

    /// <summary>
    /// This prefix has no trailing slash, so each portrait entry begins its own part with "/",
    /// giving for example "Artwork/Characters/Portraits/Dawn/portrait-dawn-emotion-angry".
    /// </summary>
    const string portraitsBaseUrl = "Artwork/Characters/Portraits";
    public readonly Dictionary<TTPortraitIdentifier, Sprite> portraits;

    /// <summary>
    /// Being private, the constructor leaves shared as the only instance, and every asset is loaded
    /// synchronously here, so the first access to shared pays the whole loading cost.
    /// </summary>
    private TTResourcesManager() {
        // Weapon paths are written out in full rather than built from a base constant like the
        // other tables.
        weapon = new Dictionary<TTWeaponIdentifier, GameObject>() {
            { TTWeaponIdentifier.TTWeaponIdentifierChillySword, Resources.Load <GameObject> ("Prefabs/Weapons/SwordSlash") },
            { TTWeaponIdentifier.TTWeaponIdentifierCurryPistol, Resources.Load <GameObject> ("Prefabs/Weapons/Bullet") },
            { TTWeaponIdentifier.TTWeaponIdentifierPepperBomb, Resources.Load <GameObject> ("Prefabs/Weapons/PepperBomb") },
            {TTWeaponIdentifier.TTWeaponIdentifierTabascoCanon, Resources.Load<GameObject>("Prefabs/Weapons/TabascoCannonBullet")}
        };

        // A dictionary collection initializer calls Add, which throws on a duplicate key, so each
        // identifier may appear only once per table.
        explosion = new Dictionary<TTExplosion, GameObject>() {
            { TTExplosion.Little, Resources.Load <GameObject> (explosionBaseUrl + "LittleExplosion") },
            { TTExplosion.Big, Resources.Load <GameObject> (explosionBaseUrl + "BigExplosion") },
            { TTExplosion.Heavy, Resources.Load <GameObject> (explosionBaseUrl + "HeavyExplosion") }
        };

        audios = new Dictionary<TTAudioIdentifier, AudioClip> () {
            { TTAudioIdentifier.ChipStack5, Resources.Load<AudioClip> (audioBaseUrl + "chipsStack5") },
        	{ TTAudioIdentifier.AlarmEffect, Resources.Load <AudioClip> (audioBaseUrl + "alarm_effect") },
        	{ TTAudioIdentifier.AchivementEffect, Resources.Load <AudioClip> (audioBaseUrl + "achivement_effect") },
        	{ TTAudioIdentifier.ItemGet, Resources.Load <AudioClip> (audioBaseUrl + "item_get") },
        	{ TTAudioIdentifier.CowSound, Resources.Load <AudioClip> (audioBaseUrl + "cow_sound") },
        	{ TTAudioIdentifier.Jump4, Resources.Load <AudioClip> (audioBaseUrl + "jump4") }
        };

        portraits = new Dictionary<TTPortraitIdentifier, Sprite> () {
            { TTPortraitIdentifier.DawnAngry, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-angry") },
            { TTPortraitIdentifier.DawnCheer, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-cheer") },
            { TTPortraitIdentifier.DawnExcited, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-Excited") },
            { TTPortraitIdentifier.DawnHappy, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-happy") },
            { TTPortraitIdentifier.DawnNervous, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-nervous") },
            { TTPortraitIdentifier.DawnNervous2, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-nervous2") },
            { TTPortraitIdentifier.DawnNervous3, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-nervous3") },
            { TTPortraitIdentifier.DawnNormal, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-normal") },
            { TTPortraitIdentifier.DawnSerious, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-serious") },
            { TTPortraitIdentifier.DawnThink, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-think") },
            { TTPortraitIdentifier.DawnSurprise, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-surprise") },
            { TTPortraitIdentifier.DawnLove, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-love") },
            { TTPortraitIdentifier.DawnTabasco, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-tabasco") },
            { TTPortraitIdentifier.DawnDamage, Resources.Load<Sprite> (portraitsBaseUrl + "/Dawn/portrait-dawn-emotion-damage") },
            { TTPortraitIdentifier.ChiriyaHappy, Resources.Load<Sprite> (portraitsBaseUrl + "/Master Yo/portrait-chiriya-emotion-happy") },
            { TTPortraitIdentifier.ChiriyaNormal, Resources.Load<Sprite> (portraitsBaseUrl + "/Master Yo/portrait-chiriya-emotion-normal") },
            { TTPortraitIdentifier.ChiriyaAngry, Resources.Load<Sprite> (portraitsBaseUrl + "/Master Yo/portrait-chiriya-emotion-angry") },
            { TTPortraitIdentifier.ChiriyaSerious, Resources.Load<Sprite> (portraitsBaseUrl + "/Master Yo/portrait-chiriya-emotion-serious") },
            { TTPortraitIdentifier.ChiriyaThink, Resources.Load<Sprite> (portraitsBaseUrl + "/Master Yo/portrait-chiriya-emotion-think") },
            { TTPortraitIdentifier.MariachiNormal, Resources.Load<Sprite> (portraitsBaseUrl + "/Mariachi/portrait-mariachi-emotion-normal") },
            { TTPortraitIdentifier.MariachiNeat, Resources.Load<Sprite> (portraitsBaseUrl + "/Mariachi/portrait-mariachi-emotion-neat") },
            { TTPortraitIdentifier.MariachiAngry, Resources.Load<Sprite> (portraitsBaseUrl + "/Mariachi/portrait-mariachi-emotion-angry") },
            { TTPortraitIdentifier.MariachiCannon, Resources.Load<Sprite> (portraitsBaseUrl + "/Mariachi/portrait-mariachi-emotion-cannon") },
            { TTPortraitIdentifier.MariachiDamage, Resources.Load<Sprite> (portraitsBaseUrl + "/Mariachi/portrait-mariachi-emotion-damage") }

        };

        // These counts are entry counts and include null values from failed loads, so they show
        // how many entries were declared, not how many assets were found.
        Debug.Log("resources load");

        Debug.Log ("Weapons loaded: " + this.weapon.Count);
        Debug.Log ("Audios loaded: " + this.audios.Count);
        Debug.Log ("Explosions loaded: " + this.explosion.Count);
        Debug.Log ("Portratis loaded: " + this.portraits.Count);
    }

    /// <summary>
    /// The body is empty; calling it through shared is enough to make sure the constructor above
    /// has run.
    /// </summary>
    public void loadResources() {
        
    }
}
