/*
 * Fills one leaderboard row from the shared user list entry at index each time the row is enabled,
 * then downloads that user's picture in a coroutine.
 */
using System.Collections;
using UnityEngine;

public class ItemLeaderBoard : MonoBehaviour
{
    public int index;

    public UI2DSprite _image;

    public UILabel _name;

    public UILabel _Score;

    private void OnEnable()
    {
        // A zero score leaves the labels and image untouched, so they keep whatever they showed
        // before.
        if (GetLeaderBoardControl.Instance._listUser[index].score != 0)
        {
            if (_name != null)
            {
                _name.text = GetLeaderBoardControl.Instance._listUser[index].name;
            }

            if (_Score != null)
            {
                _Score.text = GetLeaderBoardControl.Instance._listUser[index].score.ToString();
            }

            StartCoroutine(img());
        }
    }

    private IEnumerator img()
    {
        WWW www = new WWW(GetLeaderBoardControl.Instance._listUser[index].urlImage);
        // Resumes only after the download finishes.
        yield return www;

        if (_image != null)
        {
            // The sprite spans the whole texture, and a zero Vector2 puts the pivot at the
            // bottom-left corner.
            _image.sprite2D = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height),
                new Vector2());
        }
    }
}
