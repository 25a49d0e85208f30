using UnityEngine;

namespace DranoVel
{
    /// <summary>
    /// The event hub of one enemy: its other components raise and listen to these events instead
    /// of calling each other.
    /// </summary>
    public class Enemy_Master : MonoBehaviour
    {
        public bool networked;
        public bool stopAI;
        public bool isNavPaused;
        public bool isOnRoute;
        public Transform myTarget;
        public PhotonView pv;

        public delegate void GeneralEventHandler();
        public event GeneralEventHandler EventEnemyDie;
        public event GeneralEventHandler EventEnemyAttack;
        public event GeneralEventHandler EventEnemyLostTarget;
        public event GeneralEventHandler EventEnemyStopMove;
        public event GeneralEventHandler EventEnemyReload;
        public event GeneralEventHandler EventEnemyReset;
        public event GeneralEventHandler EventEnemyReachedNavTarget;

        public delegate void NavTargetEventHandler(Transform targetTransform);
        public event NavTargetEventHandler EventEnemySetNavTarget;

        public delegate void HealthEventHandler(int damage, int killerID, int killerTeamID, int weaponIndex, int multiplier);
        public event HealthEventHandler EventEnemyDeductHealth;

        // Awake, so the view is there before the other components' OnEnable use it.
        void Awake()
        {
            pv = GetComponent<PhotonView>();
        }

        public void CallEventEnemyDeductHealth(int damage, int killerID, int killerTeamID, int weaponIndex, int multiplier)
        {
            if (EventEnemyDeductHealth != null) EventEnemyDeductHealth(damage, killerID, killerTeamID, weaponIndex, multiplier);
        }

        public void CallEventEnemySetNavTarget(Transform targetTransform)
        {
            myTarget = targetTransform;
            if (EventEnemySetNavTarget != null) EventEnemySetNavTarget(targetTransform);
        }

        public void CallEventEnemyLostTarget()
        {
            myTarget = null;
            if (EventEnemyLostTarget != null) EventEnemyLostTarget();
        }

        public void CallEventEnemyDie() { if (EventEnemyDie != null) EventEnemyDie(); }
        public void CallEventEnemyAttack()
        {
            if (EventEnemyAttack != null) EventEnemyAttack();
            // A pooled enemy's blow or shot comes on its attack animation's event; there are no
            // clips here, so it comes at once.
            if (!networked) SendMessage(GetComponent<Enemy_Attack>().rangerClass ? "Shot" : "OnEnemyAttack", SendMessageOptions.DontRequireReceiver);
        }
        public void CallEventEnemyStopMove() { if (EventEnemyStopMove != null) EventEnemyStopMove(); }
        public void CallEventEnemyReload() { if (EventEnemyReload != null) EventEnemyReload(); }
        public void CallEventEnemyReset() { if (EventEnemyReset != null) EventEnemyReset(); }
        public void CallEventEnemyReachedNavTarget() { if (EventEnemyReachedNavTarget != null) EventEnemyReachedNavTarget(); }
    }
}
