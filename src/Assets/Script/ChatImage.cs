/*
 * Speech bubbles. The static Show methods instantiate a bubble prefab and fill in a speaker name
 * and a line, picked at random, by index or given directly. Each bubble scales in and, once
 * closed, shrinks and destroys its root, which survives scene loads. The static chatImageArr
 * tracks open bubbles across all instances; enabling a new one closes the oldest, so older bubbles
 * give way to the newest. Close removes a bubble from that list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChatImage : MonoBehaviour
{


    public GameObject chatText;
    private bool isClose;
   
    public GameObject chatImageCanvas;

    public AudioClip CloseClip;
    /// <summary>
    /// Static, so every bubble shares it and its contents persist across scene loads.
    /// </summary>
    public static List<GameObject> chatImageArr = new List<GameObject>();
    private void Start()
    {
        DontDestroyOnLoad(chatImageCanvas);
        
    }
    // Update is called once per frame
    void Update()
    {
        if(!isClose)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
            if(transform.localScale.x <=0.05f)
            {
                Destroy(chatImageCanvas);
            }
        }
       
    }
    private void OnEnable()
    {
        
        // Adding and then trimming from the front means that opening bubble B while A is listed
        // closes A and leaves only B in the list.
        chatImageArr.Add(gameObject);
        
        if (chatImageArr.Count > 1)
        {
            // Only the flag is set here; the old bubble then shrinks and destroys itself in its
            // own Update.
            chatImageArr[0].GetComponent<ChatImage>().isClose = true;
            try {
                chatImageArr.RemoveAt(0);
            }
            catch(Exception e)
            {
                print(e.StackTrace);
            }
        }
    }
    private void SetText(string name,string text)
    {
        // The ChatName check decides which of the first two Text children gets the speaker name,
        // so the prefab needs at least two Text components.
        if (GetComponentsInChildren<Text>()[0].name == "ChatName")
        {
            GetComponentsInChildren<Text>()[0].text = name;
            GetComponentsInChildren<Text>()[1].text = text;
        }
        else
        {
            GetComponentsInChildren<Text>()[1].text = name;
            GetComponentsInChildren<Text>()[0].text = text;
        }
    }
    #region Static Chat
    public static void ShowChat(GameObject chatImageCanvas,string chatName, bool ifSpecial, string[] chatText,string[] specialChatText)
    {
        GameObject go = Instantiate(chatImageCanvas);
        if (ifSpecial)
        {
            // Random.Range with ints excludes the upper bound, so every line can be picked; an
            // empty array gives index 0 and throws.
            go.GetComponentInChildren<ChatImage>().SetText(chatName, specialChatText[UnityEngine.Random.Range(0, specialChatText.Length)]);
        }
        else
        {
            go.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[UnityEngine.Random.Range(0, chatText.Length)]);
        }


    }
    public static void ShowChatInSpecialString(GameObject chatImageCanvas, string chatName, bool ifSpecial, string[] chatText, string[] specialChatText, int chatTextIndex, int specialChatTextIndex)
    {
        GameObject go = Instantiate(chatImageCanvas);
        if (ifSpecial)
        {
            // The indexes are used as given, with no range check.
            go.GetComponentInChildren<ChatImage>().SetText(chatName, specialChatText[specialChatTextIndex]);
        }
        else
        {
            go.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[chatTextIndex]);
        }
    }
    public static void ShowChatRandomly(GameObject chatImageCanvas, string chatName, string[] chatText)
    {
        GameObject go = Instantiate(chatImageCanvas);
     
        go.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[UnityEngine.Random.Range(0, chatText.Length)]);
      
    }
    public static void ChatNormalInIndex(GameObject chatImageCanvas, string chatName, string[] chatText,int chatTextIndex)
    {
        GameObject go = Instantiate(chatImageCanvas);
        go.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[chatTextIndex]);

    }
    public static void ShowOneChat(GameObject chatImageCanvas, string chatName, string chatText)
    {
        GameObject go = Instantiate(chatImageCanvas);
        go.GetComponentInChildren<ChatImage>().SetText(chatName, chatText);
    }
    #endregion
    public void Close()
    {

        AudioControll.PlayAudioWithClip(gameObject, CloseClip);
        isClose = true;
        try
        {
            // List.Remove returns false rather than throwing when OnEnable has already trimmed
            // this bubble.
            chatImageArr.Remove(gameObject); 
            
    }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }
    void IfPointerOnVerticalLayout()
    {
        // On iOS and Android, a touch that begins over any UI element closes the bubble; on other
        // platforms, holding the left mouse button over UI does.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {


            if (Input.touchCount > 0)
            {
                
                //判断手指是否碰到UI
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        isClose = true;
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
           
            //判断鼠标是否碰到UI
            if (EventSystem.current.IsPointerOverGameObject()) isClose = true;
        }
    }
}
