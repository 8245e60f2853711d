/*
 * Gives the car's mesh one of six materials set in the inspector, chosen at random, and records
 * the pick in CurrentColor so that each later call switches to a different material. Start and
 * OnEnable both ask for a pick, so a car that is disabled and enabled again gets a new colour. An
 * object that is active at load gets two picks in a row, because Unity runs OnEnable before Start.
 * The MeshRenderer is looked up on the same GameObject at every assignment, so one must be present
 * there.
 */
using UnityEngine;

public class OppCarColorManagerCS : MonoBehaviour {
  /// <summary>
  /// These are the candidate materials. The number of the one applied is stored in CurrentColor,
  /// with Mat1 stored as 1 through Mat6 stored as 6.
  /// </summary>
  public Material Mat1;
  public Material Mat2;
  public Material Mat3;
  public Material Mat4;
  public Material Mat5;
  public Material Mat6;
  /// <summary>
  /// A value of 0 means no material has been applied yet. After any pick it holds 1 to 6 and is
  /// never cleared, so it keeps its value across disable and enable.
  /// </summary>
  private int CurrentColor;

  private void Start () {
    ChooseRandomColor();
  }

  private void Update () {
  }

  private void OnEnable () {
    ChooseRandomColor();
  }

  /// <summary>
  /// With no earlier pick it draws among all six materials; otherwise it draws among the other
  /// five, so the result always differs from the current material.
  /// </summary>
  public void ChooseRandomColor () {
    if (CurrentColor == 0) {
        // Random.Range with ints leaves out the upper bound, so (1, 7) yields 1 to 6, each equally
        // likely.
        switch (Random.Range(1, 7)) {
          case 1:
            gameObject.GetComponent<MeshRenderer>().material = Mat1;
            CurrentColor = 1;
            break;
          case 2:
            gameObject.GetComponent<MeshRenderer>().material = Mat2;
            CurrentColor = 2;
            break;
          case 3:
            gameObject.GetComponent<MeshRenderer>().material = Mat3;
            CurrentColor = 3;
            break;
          case 4:
            gameObject.GetComponent<MeshRenderer>().material = Mat4;
            CurrentColor = 4;
            break;
          case 5:
            gameObject.GetComponent<MeshRenderer>().material = Mat5;
            CurrentColor = 5;
            break;
          case 6:
            gameObject.GetComponent<MeshRenderer>().material = Mat6;
            CurrentColor = 6;
            break;
        }
    }
    else if (CurrentColor == 1) {
        // For a current number k, Range(1, 6) yields 1 to 5. Rolls below k keep their own material
        // number and rolls from k upward map one higher, which skips k. Example: with current 1, a
        // roll of 1 gives Mat2 and a roll of 5 gives Mat6.
        switch (Random.Range(1, 6)) {
          case 1:
            gameObject.GetComponent<MeshRenderer>().material = Mat2;
            CurrentColor = 2;
            break;
          case 2:
            gameObject.GetComponent<MeshRenderer>().material = Mat3;
            CurrentColor = 3;
            break;
          case 3:
            gameObject.GetComponent<MeshRenderer>().material = Mat4;
            CurrentColor = 4;
            break;
          case 4:
            gameObject.GetComponent<MeshRenderer>().material = Mat5;
            CurrentColor = 5;
            break;
          case 5:
            gameObject.GetComponent<MeshRenderer>().material = Mat6;
            CurrentColor = 6;
            break;
        }
    }
    else if (CurrentColor == 2) {
        // The same skip rule applies with k = 2: a roll of 1 stays Mat1, and rolls 2 to 5 move up
        // to Mat3 through Mat6.
        switch (Random.Range(1, 6)) {
          case 1:
            gameObject.GetComponent<MeshRenderer>().material = Mat1;
            CurrentColor = 1;
            break;
          case 2:
            gameObject.GetComponent<MeshRenderer>().material = Mat3;
            CurrentColor = 3;
            break;
          case 3:
            gameObject.GetComponent<MeshRenderer>().material = Mat4;
            CurrentColor = 4;
            break;
          case 4:
            gameObject.GetComponent<MeshRenderer>().material = Mat5;
            CurrentColor = 5;
            break;
          case 5:
            gameObject.GetComponent<MeshRenderer>().material = Mat6;
            CurrentColor = 6;
            break;
        }
    }
    else if (CurrentColor == 3) {
        // With k = 3, rolls 1 and 2 keep Mat1 and Mat2, and rolls 3 to 5 give Mat4 to Mat6.
        switch (Random.Range(1, 6)) {
          case 1:
            gameObject.GetComponent<MeshRenderer>().material = Mat1;
            CurrentColor = 1;
            break;
          case 2:
            gameObject.GetComponent<MeshRenderer>().material = Mat2;
            CurrentColor = 2;
            break;
          case 3:
            gameObject.GetComponent<MeshRenderer>().material = Mat4;
            CurrentColor = 4;
            break;
          case 4:
            gameObject.GetComponent<MeshRenderer>().material = Mat5;
            CurrentColor = 5;
            break;
          case 5:
            gameObject.GetComponent<MeshRenderer>().material = Mat6;
            CurrentColor = 6;
            break;
        }
    }
    else if (CurrentColor == 4) {
        switch (Random.Range(1, 6)) {
          case 1:
            gameObject.GetComponent<MeshRenderer>().material = Mat1;
            CurrentColor = 1;
            break;
          case 2:
            gameObject.GetComponent<MeshRenderer>().material = Mat2;
            CurrentColor = 2;
            break;
          case 3:
            gameObject.GetComponent<MeshRenderer>().material = Mat3;
            CurrentColor = 3;
            break;
          case 4:
            gameObject.GetComponent<MeshRenderer>().material = Mat5;
            CurrentColor = 5;
            break;
          case 5:
            gameObject.GetComponent<MeshRenderer>().material = Mat6;
            CurrentColor = 6;
            break;
        }
    }
    else if (CurrentColor == 5) {
        switch (Random.Range(1, 6)) {
          case 1:
            gameObject.GetComponent<MeshRenderer>().material = Mat1;
            CurrentColor = 1;
            break;
          case 2:
            gameObject.GetComponent<MeshRenderer>().material = Mat2;
            CurrentColor = 2;
            break;
          case 3:
            gameObject.GetComponent<MeshRenderer>().material = Mat3;
            CurrentColor = 3;
            break;
          case 4:
            gameObject.GetComponent<MeshRenderer>().material = Mat4;
            CurrentColor = 4;
            break;
          case 5:
            gameObject.GetComponent<MeshRenderer>().material = Mat6;
            CurrentColor = 6;
            break;
        }
    }
    else if (CurrentColor == 6) {
        // With k = 6 no roll reaches 6, so rolls 1 to 5 map straight to Mat1 through Mat5.
        switch (Random.Range(1, 6)) {
          case 1:
            gameObject.GetComponent<MeshRenderer>().material = Mat1;
            CurrentColor = 1;
            break;
          case 2:
            gameObject.GetComponent<MeshRenderer>().material = Mat2;
            CurrentColor = 2;
            break;
          case 3:
            gameObject.GetComponent<MeshRenderer>().material = Mat3;
            CurrentColor = 3;
            break;
          case 4:
            gameObject.GetComponent<MeshRenderer>().material = Mat4;
            CurrentColor = 4;
            break;
          case 5:
            gameObject.GetComponent<MeshRenderer>().material = Mat5;
            CurrentColor = 5;
            break;
        }
    }
  }
}
