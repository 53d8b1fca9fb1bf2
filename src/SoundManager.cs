/*
 * Holds AudioSources for game events, set in the scene and reached through the static sm assigned
 * in Awake. Play, PlayClickAnimal and PlayClip make sound only while Gamecontroller.cl.sound is
 * on. PlayClip fires the source's clip as a one-shot at the main camera. Stop halts a source only
 * if it is playing.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so calls from Start onward find it. With several instances the last one
    /// to wake is kept.
    /// </summary>
    public static SoundManager sm;
    public AudioSource[] intro;
    /// <summary>
    /// PlayClickAnimal indexes this by kind: 0 pig, 1 cow, 2 lion, 3 elephant, 4 dog, 5 giraffe, 6
    /// cat. So it needs seven entries.
    /// </summary>
    [Tooltip("Click vào con thú")]
    public AudioSource[] clickAnimal;
    
    [Tooltip("Âm thanh chúc mừng")]
    public AudioSource congratulation;
    [Tooltip("Âm thanh đĩa bay xuất hiện")]
    public AudioSource spacesheep;
    [Tooltip("Âm thanh đập trứng")]
    public AudioSource hitEgg;
    [Tooltip("Âm thanh thú chết")]
    public AudioSource animalDie;
    [Tooltip("Quái vật xuất hiện")]
    public AudioSource monsterAppear;
    [Tooltip("Quái vật đỏ xuất hiện")]
    public AudioSource monsterStealAppear;
    [Tooltip("Âm thanh hút thú")]
    public AudioSource monsterStealabsorb;
    [Tooltip("Âm thanh chiến thắng")]
    public AudioSource victory;
    [Tooltip("Âm thanh thất bại")]
    public AudioSource defect;
    [Tooltip("Âm thanh mở đám mây")]
    public AudioSource openCloud;
    [Tooltip("Âm thanh thất đóng đám mây")]
    public AudioSource closeCloud;
    [Tooltip("Alien xuất hiện")]
    public AudioSource alienAppear;
    [Tooltip("Alien nói")]
    public AudioSource alienTalk;
    [Tooltip("quái vật nói")]
    public AudioSource monsterTalk;
    [Tooltip("Cho thú ăn")]
    public AudioSource feeding;
    [Tooltip("Thú lên cấp")]
    public AudioSource growup;
    [Tooltip("Lượm vàng")]
    public AudioSource collectcoin;
    [Tooltip("Lượm gem")]
    public AudioSource collectgem;
    [Tooltip("Đánh quái vật")]
    public AudioSource hit;
    [Tooltip("Cảnh báo sắp có quái vật")]
    public AudioSource warning;
    [Tooltip("Quái vật ăn thú")]
    public AudioSource monster;
    [Tooltip("Âm thanh máy lai - cho con thứ 2 vào - lai - cho ra quả trứng - chúc mừng")]
    public AudioSource machine;
    [Tooltip("Âm thanh nhấn vào quả trứng - duy chuyển qua môi trường tiếp theo")]
    public AudioSource egg;
    [Tooltip("Âm thanh mở máy lai")]
    public AudioSource machineopen;
    [Tooltip("Âm thanh đóng máy lai")]
    public AudioSource machineclose;
    [Tooltip("Âm thanh nút")]
    public AudioSource button;
    [Tooltip("Âm thanh ngôi sao")]
    public AudioSource exp;
    [Tooltip("Âm thanh quái vật chết")]
    public AudioSource monsterDie;
    [Tooltip("Âm thanh tap con thú")]
    public AudioSource soundAllAnimal;

	// Use this for initialization
    void Awake()
    {
        sm = this;
    }
    
    /// <summary>
    /// AudioSource.Play restarts a source that is already playing, so rapid calls cut the sound off
    /// instead of layering it.
    /// </summary>
    public void Play(AudioSource audio)
    {
        if (Gamecontroller.cl.sound)
        {
            audio.Play();
        }
    }
	/// <summary>
	/// Picks the source by the animal's name. Other names, such as lion2 or elephant3, play
	/// nothing.
	/// </summary>
	public void PlayClickAnimal(Animal animal)
	{
		if (Gamecontroller.cl.sound)
		{
			if (animal.name == "pig")
			{
				clickAnimal[0].Play();
			}
			else if (animal.name == "cow")
			{
				clickAnimal[1].Play();
				
			}
			else if (animal.name == "lion")
			{
				clickAnimal[2].Play();
				
			}
			else if (animal.name == "elephant")
			{
				clickAnimal[3].Play();
				
			}
			else if (animal.name == "dog")
			{
				clickAnimal[4].Play();
				
			}
			else if (animal.name == "giraffe")
			{
				clickAnimal[5].Play();
				
			}
			else if (animal.name == "cat")
			{
				clickAnimal[6].Play();
				
			}

		}
	}
    public void Stop(AudioSource audio)
    {
        if (audio.isPlaying)
        {
            audio.Stop();
        }
    }
    /// <summary>
    /// PlayClipAtPoint makes a temporary source at the camera, so repeats can overlap. It uses only
    /// this source's clip, not its volume or pitch.
    /// </summary>
    public void PlayClip(AudioSource audio)
    {
        if (Gamecontroller.cl.sound)
        {
            AudioSource.PlayClipAtPoint(audio.clip, Camera.main.transform.position);
        }
    }
}
