using UnityEngine;

/// <summary>
/// Shoots its ball at a playground click; when the ball is gone the next wave comes, then the shot
/// is completed.
/// </summary>
public class Turret : MonoBehaviour
{
    static Turret instance;

    public static Turret Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<Turret>();
            return instance;
        }
    }

    public Ball ball;
    public Vector3 direction;
    public TurretState turretState;

    private void Awake()
    {
        Playground.onMouseClick.AddListener(Shoot);
    }

    private void OnDestroy()
    {
        Playground.onMouseClick.RemoveListener(Shoot);
    }

    void Shoot()
    {
        if (turretState == TurretState.ready)
        {
            direction = (Mouse.MouseWorldPos() - transform.position).normalized;
            ball.transform.position = transform.position;
            turretState = TurretState.shooting;
            // The ball reads the direction when it is enabled.
            ball.gameObject.SetActive(true);
            EventManager.OnShoot.Invoke();
        }
    }

    private void Update()
    {
        if (turretState == TurretState.shooting && !ball.gameObject.activeSelf)
        {
            turretState = TurretState.ready;
            LevelManager.NextWave();
            EventManager.OnShootCompleted.Invoke();
        }
    }
}
