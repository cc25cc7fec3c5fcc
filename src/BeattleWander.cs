/*
 * Moves a UI element in a straight line along its own up axis for MoveForSeconds, bouncing off the
 * screen edges, then waits WaitSeconds and turns to a new random heading. A click on it raises
 * OnClicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class BeattleWander : MonoBehaviour, IPointerClickHandler {

    public float MoveForSeconds = 3.0f;
    public float Speed = 5;
    public float WaitSeconds = 2;
    public UnityEvent OnClicked;

    private float _travelTime;
    private RectTransform _tran;

	// Use this for initialization
	void Start () {
        _tran = GetComponent<RectTransform>();

        _travelTime = MoveForSeconds;
        
        SelectNewDirection();
	}
	
	// Update is called once per frame
	void Update () {
		if (_travelTime > 0)
        {
            _travelTime -= Time.deltaTime;

            _tran.anchoredPosition3D += _tran.up * Time.deltaTime * Speed;

            // Flipping one component of the up vector mirrors the heading off that edge; the
            // vertical check keeps the element between 120 pixels from the bottom and 70 from the
            // top.
            if (_tran.position.x < 0 || _tran.position.x > Screen.width)
            {
                _tran.up = new Vector3(_tran.up.x * -1.0f, _tran.up.y, _tran.up.z);
            }            

            if (_tran.position.y < 120 || _tran.position.y > (Screen.height - 70))
            {
                _tran.up = new Vector3(_tran.up.x, _tran.up.y * -1.0f, _tran.up.z);
            }

            // Reached once per leg, because Update skips movement while the timer is not positive,
            // so a single SelectNewDirection is scheduled; that call resets the timer and starts
            // the next leg.
            if (_travelTime <= 0.0f)
            {
                Invoke("SelectNewDirection", WaitSeconds);
            }
        }
	}

    void SelectNewDirection()
    {
        var angle = Random.Range(0.0f,360.0f);

        _tran.localEulerAngles = new Vector3(0,0,angle);

        _travelTime = MoveForSeconds;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        this.OnClicked.Invoke();
    }
}
