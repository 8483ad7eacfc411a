using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public interface ALRIVIKProgresiveTextDelegate {
     void ProgresiveTextDidFinished();
}

public class ALRIVIKProgresiveText : MonoBehaviour {
     public ALRIVIKProgresiveTextDelegate textDelegate;
     /// <summary>
     /// Characters per second. Each character waits 1/50 = 0.02 s.
     /// </summary>
     public const float textSpeed = 50;

     private Text textLabel;

     void Awake(){
          textLabel = GetComponent<Text>();
     }

     /// <summary>
     /// Setting stops any text still being typed, clears the label, then types the new text one
     /// character at a time. An empty value returns at once, and the delegate is never notified.
     /// </summary>
     public string profresiveText {
          get {
               return textLabel.text;
          }
          set {
               StopAllCoroutines();
               textLabel.text = string.Empty;
               if (value == string.Empty) {
                    return;
               }
               StartCoroutine(WriteProgressive(value.ToCharArray(), textSpeed));
          }
     }

     /// <summary>
     /// The delegate is optional. Subclasses can override this to react when typing completes.
     /// </summary>
     protected virtual void CompletedProgresiveText(){
          if (textDelegate != null){
               textDelegate.ProgresiveTextDidFinished();
          }
     }

     private IEnumerator WriteProgressive(char[] characters, float speed){
          foreach (char c in characters) {
               textLabel.text += c;
               yield return new WaitForSeconds(1/speed);
          }
          CompletedProgresiveText();
     }
}
