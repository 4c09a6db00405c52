/*
 * Contract for switching to a scene chosen by enum value, with optional data; MidenoO7SceneManage
 * creates the first subclass found.
 */
using UnityEngine;

public abstract class MidenoO7SceneAbstract:MidenoO7SceneInterface
{
	public abstract bool LoadScene(MidenoO7SceneEnum midenoO7Scene,object data = null);
}
public interface MidenoO7SceneInterface
{
	/* 切换场景统一方法
	 */
	bool LoadScene(MidenoO7SceneEnum midenoO7Scene,object data = null);//切换场景为E枚举类型的场景并可传递参数
}
