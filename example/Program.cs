// Plays Unity's part for src/. Commands, one a line: down|up left|middle|right, wait SECONDS,
// show, hide, loop, self, duration SECONDS, percent VALUE; each prints fill and visibility.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static System.Console;

// Builds a two-object scene, a loading image with its animation and a button whose four events
// print their names, then sends Start once and turns each line of standard input into one action
// or a run of Update frames, printing fill and visibility after each line. The invariant culture
// keeps "0.5" parseable and fills printed as "0.50" on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
GameObject loading = new GameObject("Loading");
loading.AddComponent<Image>();
MyLoadingAnimation animation = loading.AddComponent<MyLoadingAnimation>();
animation.onFinishCB = () => WriteLine("finished");
GameObject button = new GameObject("Button");
MyMouseClickHandler handler = button.AddComponent<MyMouseClickHandler>();
handler.leftClick = Listen("left click");
handler.middleClick = Listen("middle click");
handler.rightClick = Listen("right click");
handler.longPress = Listen("long press");
GameObject[] scene = { loading, button };
Send("Start");
Time.deltaTime = 1f / 60f;

for (string line; (line = ReadLine()) != null;)
{
    // The appended space gives a one-word line such as "show" a second element, so words[1] never
    // throws.
    string[] words = (line + " ").Split(' ');
    bool isNumber = float.TryParse(words[1], out float number);
    // In the order of PointerEventData.InputButton.
    int index = Array.IndexOf(new[] { "left", "right", "middle" }, words[1]);
    PointerEventData eventData = new PointerEventData { button = (PointerEventData.InputButton)index };
    Action command = words[0] switch
    {
        "down" when index >= 0 => () => handler.OnPointerDown(eventData),
        "up" when index >= 0 => () => { handler.OnPointerUp(eventData); handler.OnPointerClick(eventData); },
        "wait" when isNumber => () => Send("Update", (int)Math.Round(number / Time.deltaTime)),
        "show" => animation.show,
        "hide" => animation.hide,
        "loop" => () => animation.bLoop = !animation.bLoop,
        "self" => () => animation.bControlBySelf = !animation.bControlBySelf,
        "duration" when isNumber => () => animation.duration = number,
        "percent" when isNumber => () => animation.setPercent(number),
        _ => () => { },
    };
    command();
    WriteLine($"fill {loading.GetComponent<Image>().fillAmount:0.00} visible {animation.isVisible()}");
}

void Send(string message, int frames = 1)
{
    for (int frame = 0; frame < frames; frame++)
        foreach (GameObject gameObject in scene)
            if (gameObject.activeInHierarchy)
                gameObject.SendMessage(message);
}

MyTransformEvent Listen(string what)
{
    MyTransformEvent unityEvent = new MyTransformEvent();
    // Each line ends with the object's name, which is how the tests pick event lines out of the
    // output.
    unityEvent.AddListener(transform => WriteLine(what + " " + transform.gameObject.name));
    return unityEvent;
}
