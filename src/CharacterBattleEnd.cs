/*
 * Drives one character in the battle-end scene. SetPlayerData instantiates the player's skin as an
 * addressable under spawnPoint and keeps its Animator for the trigger methods. FallOut plays a
 * sound, makes the rigidbody dynamic and pushes it with a random impulse. FixedUpdate then turns
 * the body along its velocity and, once it drops below yDeathZone, runs the stored callback and
 * destroys the body's object. OnDestroy releases the skin instance handle.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Quantum;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class CharacterBattleEnd : MonoBehaviour
{
    [SerializeField] private Rigidbody rigidBody;
    [SerializeField] private float      yDeathZone;
    [SerializeField] private SkinConfig skinConfig;
    [SerializeField] private Transform spawnPoint;
    [SerializeField] private GameObject fxVictory;
    [SerializeField] private FallSFXBattleEnd sfxFallPlayer;
    [SerializeField] private GameObject eliminatedSign;

    [SerializeField] private TextMeshPro txtName;
    [Header("Config")]
    [Space(12)]
    [SerializeField] private Side       side;
    [SerializeField] private float      minForceX;
    [SerializeField] private float      maxForceX;
    [SerializeField] private float      minForceY;
    [SerializeField] private float      maxForceY;
    [SerializeField] private float      minForceZ;
    [SerializeField] private float      maxForceZ;

    /// <summary>
    /// Set by FallOut and cleared before it is invoked, so it runs at most once.
    /// </summary>
    private Action                         doneFall = null;
    private AsyncOperationHandle<GameObject> skinInstanceHandler;

    private Animator characterAnimator;
    private float currentVelocityX;
    public void LookAround()
    {
        characterAnimator.SetTrigger("CharacterLookAround");
    }

    public void Scared()
    {
        characterAnimator.SetTrigger("CharacterScared");
    }

    /// <summary>
    /// Editor defaults when the component is added or reset; spawnPoint stays null without a child
    /// named SpawnPoint.
    /// </summary>
    private void Reset()
    {
        rigidBody   = GetComponent<Rigidbody>();
        yDeathZone = -66;
        spawnPoint = transform.Find("SpawnPoint");
    }

    public void TurnOnEliminatedSign()
    {
        eliminatedSign.gameObject.SetActive(true);
    }

    public void FallOut(Action doneFall)
    {
        sfxFallPlayer.PlayAudio();
        this.doneFall = doneFall;
        // Each axis is drawn from its own min/max range. Only x depends on side: Left pushes
        // toward negative x and Right toward positive x.
        var x         = UnityEngine.Random.Range(minForceX, maxForceX);
        var y         = UnityEngine.Random.Range(minForceY, maxForceY);
        var z         = UnityEngine.Random.Range(minForceZ, maxForceZ);
        // The impulse only moves a non-kinematic body, and FixedUpdate only starts tracking the
        // fall once it is dynamic.
        rigidBody.isKinematic = false;
        characterAnimator.SetTrigger("CharacterFall");
        switch (side)
        {
            case Side.Left :
                rigidBody.AddForce(new Vector3(-x, y, z), ForceMode.Impulse);
                break;
            case Side.Right :
                rigidBody.AddForce(new Vector3(x, y, z), ForceMode.Impulse);
                break;
        }
    }

    public void ProtectCharacter(ParticleSystem ps)
    {
        Instantiate(ps, spawnPoint.position, Quaternion.identity).Play();
    }

    private void OnDestroy()
    {
        if (skinInstanceHandler.IsValid())
        {
            Addressables.Release(skinInstanceHandler);
        }
    }

    public void PlayWinAnimation()
    {
        // characterAnimator is set only after SetPlayerData loads a skin, so this does nothing
        // before that or after a failed load.
        if (characterAnimator == null)
        {
            return;
        }
        if (fxVictory)
        {
            fxVictory.SetActive(true);
        }
        characterAnimator.SetTrigger("BattleEndVictory");
    }
    
     void FixedUpdate()
     {
         if (!rigidBody || rigidBody.isKinematic) return;
         // Signed angle from the velocity direction to up, measured around z. For example, moving
         // along +x gives 90 and moving straight up gives 0; the y rotation stays fixed at 180.
         var angleZ           =  Vector3.SignedAngle(rigidBody.velocity.normalized, Vector3.up, Vector3.forward);
         rigidBody.rotation = Quaternion.Euler(new Vector3(0, 180f, angleZ));
         if (rigidBody.transform.position.y < yDeathZone)
         {
             // Cleared before invoking, because Destroy is deferred and further physics steps
             // could reach this check again.
             var done = doneFall;
             doneFall = null;
             done?.Invoke();
             Destroy(rigidBody.gameObject);
         }
     }
     
     public bool isSide(Side side)
     {
         return this.side == side;
     }

     public void SetUI(RoomPlayerData roomPlayerData)
     {
         if (txtName)
         {
             txtName.gameObject.SetActive(true);
             txtName.text = roomPlayerData.UserName;
         }
     }

     public void SetMainPlayerUI()
     {
         if (txtName)
         {
             txtName.color = Color.green;
         }
     }

     public async void SetPlayerData(RoomPlayerData roomPlayerData, Side side)
     {
         // The side is stored before the skin loads, so FallOut still uses it if loading fails.
         this.side = side;

         var infoSkin = skinConfig.GetSkinInfo(roomPlayerData.playerData.skin);
         if (infoSkin.IsEmpty())
         {
             CommonLog.LogError($"SetPlayerData error with skin id" + roomPlayerData.playerData.skin);
             return;
         }

         try
         {
             // The handle is kept in a field so OnDestroy can release the instance.
             skinInstanceHandler = Addressables.InstantiateAsync(infoSkin.IngameSkinAssetRef, spawnPoint);
             var skin = await skinInstanceHandler;
             if (skin == null)
             {
                 return;
             }

             characterAnimator = skin.transform.GetComponent<Animator>();
             if (characterAnimator != null)
             {
                 characterAnimator.SetTrigger("BattleEndIdle");
             }

             // A skin carrying ragdoll recovery has its ragdoll turned off and the component
             // disabled.
             var ragdollRecovery = skin.transform.GetComponent<RagdollRecoveryComp>();
             if (ragdollRecovery != null)
             {
                 ragdollRecovery.CallDisableRagdoll();
                 ragdollRecovery.enabled = false;
             }
         } catch (Exception e)
         {
             // The error is logged with the skin id and not rethrown; characterAnimator may stay
             // null, and PlayWinAnimation then returns early.
             CommonLog.LogError($"SetPlayerData error " + roomPlayerData.playerData.skin);
             return;
         }
     }

     public enum Side{Left, Right}
}
