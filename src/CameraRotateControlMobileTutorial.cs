/*
 * Lets a bool game event lock tutorial camera rotation by pointing a private copy of the inherited
 * rotation component either at it or at null. Start and Update replace the base versions, so Start
 * only zeroes rotation while unlocked and nothing runs per frame.
 */
using Quantum;
using UnityEngine;

public class CameraRotateControlMobileTutorial : CameraRotateControlMobile
{
    [SerializeField] private GameEventBoolSO lockInputCamGE;
    
    private Vector2Comp _cameraRotateComp;

    private void OnEnable()
    {
        _cameraRotateComp = cameraRatateComp;
        lockInputCamGE.RegisterEvent(SetupInputCamComp);
    }

    private void OnDisable()
    {
        lockInputCamGE.UnRegisterEvent(SetupInputCamComp);
    }
    #region Setup and Reset Component

    private void SetupInputCamComp(bool value)
    {
        if (value)
        {
            _cameraRotateComp = null;
            // Zeroing the inherited component clears the last rotation value, since nothing here
            // writes it again until unlocked.
            cameraRatateComp.SetValue(Vector2.zero);
        }
        else
        {
            _cameraRotateComp = cameraRatateComp;
        }

    }

    #endregion
    
    protected override void Start()
    {
        _cameraRotateComp?.SetValue(Constant.Vecter2Zero);
    }

    protected override void Update()
    {
    }
}
