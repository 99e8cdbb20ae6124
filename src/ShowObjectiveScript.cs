/// <summary>
/// Runs the level's start screen. Awake hides the dashboard and controls. The objective dialog
/// opens two seconds after Start, or after the objective button, with its text from PlayerPrefs.
/// The start button closes the dialog and shows the dashboard and controls.
/// </summary>
[System.Serializable]
public class ShowObjectiveScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject dashboard;
	
	public UnityEngine.GameObject controls;
	
	public UnityEngine.GameObject objectiveDialog;

	public UnityEngine.UI.Text objectiveText;
    
    public virtual void Awake()
    {
        // Hiding these in Awake means they are already off before any Start method runs.
        dashboard.SetActive(false);
        controls.SetActive(false);
    }
    
    public virtual void Start()
    {
        UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Selected Level is | ", UnityEngine.PlayerPrefs.GetInt("Selected Level")));
        StartCoroutine(ShowObjectiveDialog(2f));
    }
    
    public virtual System.Collections.IEnumerator ShowObjectiveDialog(System.Single delay)
    {
        // The delay runs as a coroutine on this component, so deactivating the object stops it
        // before the dialog opens.
        yield return new UnityEngine.WaitForSeconds(delay);
        objectiveDialog.SetActive(true);
        objectiveText.text = UnityEngine.PlayerPrefs.GetString("Objective");
    }
    
    public virtual void ShowObjectiveButtonClick()
    {
        StartCoroutine(ShowObjectiveDialog(2f));
    }
    
    // Sent by the check-in once a stop's last passenger has boarded.
    public virtual void EnableControls()
    {
        // Only the controls come back here; the dashboard keeps whatever state it already has.
        controls.SetActive(true);
    }
    
    public virtual void StartButtonClick()
    {
        objectiveDialog.SetActive(false);
        dashboard.SetActive(true);
        controls.SetActive(true);
    }
}
