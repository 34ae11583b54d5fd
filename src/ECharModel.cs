/*
 * Builds and keeps up a character's displayed model from asset bundles. A simple model is one
 * prefab from one bundle. A composite model is a skeleton bundle plus body, face, foot, hair and
 * hand part bundles, whose skinned meshes are bound to the skeleton's bones by name. The
 * constructors record part names and call Init, which creates one ECharModelElement per bundle;
 * each element starts its own load and issues its async asset requests lazily. Tick must run
 * repeatedly: once every element reports loaded, it calls Generate to put the model together under
 * the owner's object, and only after that does it attach the weapon, wing and fabao. The Change
 * methods swap parts or attachments by setting rebuild flags for the next Tick, and Destroy
 * releases every element, attachment and the root instance.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
/**
 * 预留扩展坐骑复合模型
 * 外形大类: 男武者 男法师 女武者 女法师 散件
 * 所以身体部分大体上分为: 面部 发型 衣服 头盔 武器
 * 每种部分一定会有一个基本骨骼文件
 * 散件图片只作显示，不作为骨骼部分
 * 以散件为例 Male Warrior 模型描述为: male_warrior_characterbase;
 * 复合模型 Male Warrior 模型描述为:
 * male_warrior_characterbase
 * male_warrior_body male_warrior_pants male_warrior_face male_warrior_hair male_warrior_head
 * **male_warrior_weaponleft/right

每一个模型的构造必须包含一个骨骼文件以及现对应的模型,模型的text asset保存其骨骼层级文本关系.
几个重点部分:骨骼文件 面部 几个衣服模块(身体 裤子 头发 头盔) 武器.
[骨骼文件]: 包含必要的骨骼,用于表现其他模块
[几个衣服模块部分]: 假设我每换一个动作或者每换一个颜色都替换一个模型,则会出现很多冗余文件,
为了方法制图而把一个衣服模块的材质咋成一个图片,优化资源使用.
身体 裤子 头发 头盔 武器 四部分除了武器是不能为空的,其他三部分允许为空
 * [身体资源包名命名及放置规则]: 骨骼/Male_Warrior_Characterbase
 * [身体资源包名命名及放置规则]: 骨骼/Male_Warrior_Characterbase
 * [面部资源包名命名及放置规则]: 面部/Male_Warrior_Face
 * [裤子资源包名命名及放置规则]: 身体/Male_Warrior_Body
 * [头发资源包名命名及放置规则]: 头发/Male_Warrior_Hair
 * [头盔资源包名命名及放置规则]: 头部/Male_Warrior_Head
 * [武器资源包名命名及放置规则]: 武器审批中
 */

public class ECharModel
{
    /// <summary>
    /// Root instance that Generate creates from the skeleton asset; it is null until the first
    /// successful build, and later rebuilds reuse it.
    /// </summary>
    public GameObject			m_Obj;			//挂载的GameObj[模型的总节点]
    public EDrawObj				m_DrawObj;		//角色模型对象
    public string				m_Name;			//角色的模型类型
    public Collider				m_Collider;		//碰撞盒子
    public GameObject			m_Shadow;		//模型的影子

    //如果是复合模型, 则具有一个配置字段, 描述部件及其对应的部件名称
    public ArrayList m_Configuration;

    //整个节点下可能要操作的几个节点(调试,修改模型可以为null)
    public ArrayList		m_Elements;			//所有的Element
    /// <summary>
    /// Init sets this for both model types, so IsLoadOK, Tick and Destroy use it without a null
    /// check.
    /// </summary>
    public ECharModelElement m_ECharModelBase;  //模型的骨骼信息
	public Animation		m_Anim;				//动画组件
	public Rigidbody		m_Rigidbody;		//刚体组件
	
    public MODEL_TYPE m_ModelType;				//模型类型
    public EWeapon m_Weapon;					//武器
    public EWeapon m_Fabao;						//法宝
    public EWeapon m_Wing;						//翅膀

    /// <summary>
    /// Starts true so the first Tick tries to build; the Change methods set it again, and Tick
    /// clears it from Generate's result.
    /// </summary>
    public bool m_NeedRebuild = true;			//是否需要重建

    /// <summary>
    /// Set by Generate and not cleared here; while it is false, Tick keeps showing the default
    /// model for server downloads.
    /// </summary>
    public bool m_bGenerated;					//是否已经生成
    
    /// <summary>
    /// Uniform scale that Generate applies only when it is greater than zero; CreateCollider treats
    /// zero as 1 when it estimates height.
    /// </summary>
    public float m_fSize = 1.0f;				//模型大小
    /// <summary>
    /// Multiplier on the BoxCollider that CreateCollider adds to the Bip001/Bip002 node, so a unit
    /// box becomes 1.5 on each side.
    /// </summary>
    public float m_fColliderSize = 1.5f;		//模型半径

    /// <summary>
    /// Chooses the model type by name: only the four known skeleton names build a composite model
    /// with default parts from ObjOther, and any other name loads a single model bundle.
    /// </summary>
    public ECharModel(EDrawObj drawObj, string modName, float modSize)
    {
        m_DrawObj = drawObj;
        m_Name = modName;
        m_fSize = modSize;

		int nJob = 0;
		int nSex = 0;
		
		// For example, FemaleMaster gives nJob 2 and nSex 2; a name that matches none leaves both
		// at 0, which selects the simple model below.
		if (modName == SkeletonType.FemaleMaster)
		{
			nJob = 2;
			nSex = 2;
		}
		else if (modName == SkeletonType.FemaleWarrior)
		{
			nJob = 1;
			nSex = 2;
		}
		else if (modName == SkeletonType.MaleMaster)
		{
			nJob = 2;
			nSex = 1;
		}
		else if (modName == SkeletonType.MaleWarrior)
		{
			nJob = 1;
			nSex = 1;
		}
		
		if (nJob > 0 && nSex > 0)
		{
			m_ModelType = MODEL_TYPE.COM_MODEL;
			
			m_Configuration = new ArrayList();
            // Each part name is the skeleton name, an underscore and the part id, and Init then
            // prefixes "skeleton/". For skeleton "S" and part "B" the element loads "Model/S/S_B".
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_BODY, m_Name + "_"+ ObjOther.GetDefaultElement(nJob, nSex, 9)));
            // The face name comes from the face mark and the model name, not from
            // GetDefaultElement.
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FACE, m_Name + "_"+ ObjOther.m_sFaceMark + modName));
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FOOT, m_Name + "_"+ ObjOther.GetDefaultElement(nJob, nSex, 10)));
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAIR, m_Name + "_"+ ObjOther.GetDefaultElement(nJob, nSex, 11)));
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAND, m_Name + "_"+ ObjOther.GetDefaultElement(nJob, nSex, 16)));
		}
		else
		{
			m_ModelType = MODEL_TYPE.SIM_MODEL;
		}
	
		Init();
    }
	
	//构造升级时临时用的模型
    public ECharModel(EDrawObj drawObj, string modName, float modSize, string weapon, string fabao)
    {
        // This model is always simple; the weapon goes on "shou_link" and the fabao on
        // "houbei_link", and a null, empty or "0" name skips that attachment.
        m_DrawObj = drawObj;
        m_Name = modName;
        m_fSize = modSize;
        m_ModelType = MODEL_TYPE.SIM_MODEL;
        
        if (weapon != null && !weapon.Equals(string.Empty) && !weapon.Equals("0"))
        {
            m_Weapon = new EWeapon(weapon, "shou_link");
        }

        if (fabao != null && !fabao.Equals(string.Empty) && !fabao.Equals("0"))
        {
            m_Fabao = new EWeapon(fabao, "houbei_link");
        }

        Init();
    }

	//构造复合模型
	//注意，路径与资源包的名字无关，方便通过模型名字管理
    public ECharModel(EDrawObj drawObj, string skeleton, string face, string weapon, string wing,
        string hair, string body, string hand, string foot, float modSize)
    {
        // Every part name is given explicitly and joined to the skeleton as in the first
        // constructor, so skeleton "S" and body "B" give element "S/S_B". Here the weapon attaches
        // to "houbei_link" and the wing to "cb_link".
        m_DrawObj = drawObj;
        m_Name = skeleton;
        m_ModelType = MODEL_TYPE.COM_MODEL;
        m_fSize = modSize;

        m_Configuration = new ArrayList();
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_BODY, skeleton + "_" + body));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FACE, skeleton + "_" + face));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FOOT, skeleton + "_" + foot));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAIR, skeleton + "_" + hair));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAND, skeleton + "_" + hand));

        if (weapon != null && !weapon.Equals(string.Empty) && !weapon.Equals("0"))
        {
            m_Weapon = new EWeapon(weapon, "houbei_link");
        }
        if (wing != null && !wing.Equals(string.Empty) && !wing.Equals("0"))
        {
            m_Wing = new EWeapon(wing, "cb_link");
        }
        Init();
    }

    /**
     * 初始化角色模型,构造配件
     */
    public void Init()
    {
        // Starts an empty element list; simple models keep it empty, so the part loops in Tick,
        // IsLoadOK and Generate do nothing for them.
        m_Elements = new ArrayList();

        if (m_ModelType == MODEL_TYPE.COM_MODEL)  //众多配件的复合模型
        {
			//构造模型的骨骼
			m_ECharModelBase = new ECharModelElement(CHAR_PART.PART_BASE, m_Name + "/" + m_Name + "_characterbase");
            // The skeleton prefab asset is named "characterbase"; each part prefab is
            // "rendererobject" and also needs the "bonenames" list.
            m_ECharModelBase.m_ModelType = "characterbase";

			//构造模型的配件
            foreach (ElementConfig objConfig in m_Configuration)
            {
                // Element names take the form "<skeleton>/<part name>", so each part loads from
                // the skeleton's folder under Model/.
                ECharModelElement element = new ECharModelElement(objConfig.m_Type, m_Name + "/" + objConfig.m_Name);
                element.m_ModelType = "rendererobject";

                m_Elements.Add(element);
            }
        }
        else if (m_ModelType == MODEL_TYPE.SIM_MODEL)     //单个模型成散件
        {
			//构造模型的骨骼
            m_ECharModelBase = new ECharModelElement(CHAR_PART.PART_BASE, m_Name + "/" + m_Name);	
            // A simple model's bundle is "Model/<name>/<name>", its prefab asset has that same
            // name, and it has no bone list.
            m_ECharModelBase.m_ModelType = m_Name;
        }
    }

    /**
     * 逻辑更新
     */
    public void Tick()
    {
        // The build waits until every bundle and asset request is finished before it assembles the
        // model.
        if (m_NeedRebuild)  //如果需要重建
        {
            if (IsLoadOK())  //根据载入情况，构造模型
            {
                // Generate's only return is true, so one successful assembly clears the flag.
                m_NeedRebuild = !Generate();
            }
			
			// Until the first build succeeds, any skeleton or part still downloading from the
			// server makes the owner show its default model, and Generate turns that off.
			if (!m_bGenerated)
			{
				//骨骼需要服务器下载时，用默认模型表现，直到下载完成
	            if (m_ECharModelBase.IsServerDownload())
	            {
	            	m_DrawObj.ShowDefaultModel(true);
	            }
	
				//配件需要服务器下载时，用默认模型表现，直到下载完成
	            foreach (ECharModelElement eModel in m_Elements)
	            {
	                if (eModel.IsServerDownload())
	                {
	                    m_DrawObj.ShowDefaultModel(true);
	                }
	            }
			}
        }

        // Attachments are handled only after the body is built, because they are created on m_Obj;
        // when the block above clears the flag, this runs in the same Tick.
        if (!m_NeedRebuild)  //如果不需要重建
        {
            //学会武器的时候，用新武器替换当前的武器
            if (m_Weapon != null && m_Weapon.m_NeedRebuild)
            {
                if (m_Weapon.IsLoadOK())
                {
                    // Called on each Tick for as long as the attachment's own rebuild flag stays
                    // set and it reports loaded.
                    m_Weapon.Create(m_Obj);
                }
            }

            //学会新翅膀的时候，使用新翅膀替换当前的翅膀
            if (m_Wing != null && m_Wing.m_NeedRebuild)
            {
                if (m_Wing.IsLoadOK())
                {
                    m_Wing.Create(m_Obj);
                }
            }

            //学会新法宝的时候，使用新法宝替换当前的法宝
            if (m_Fabao != null && m_Fabao.m_NeedRebuild)
            {
                if (m_Fabao.IsLoadOK())
                {
                    m_Fabao.Create(m_Obj);
                }
            }
        }
    }
	
    /**
     * 判断所有的配件和骨骼是否全部下载全
     */
    public bool IsLoadOK()
    {
        // Checks the skeleton first and then each part, and the first unfinished one ends the
        // check; calling IsLoadOK on an element also starts its pending asset requests.
        if (m_ECharModelBase.IsLoadOK() == false)
        {
            return false;
        }		
		foreach (ECharModelElement model in m_Elements)
		{
		    if (!model.IsLoadOK())
		    {
		        return false;
		    }
		}
		
        return true;
    }
    
    /**
     * 构造模型
     */
    public bool Generate()
    {
        // The first build instantiates the skeleton prefab from its finished request; a rebuild
        // after a part change reuses the object and only resets its transform.
        if (null == m_Obj)  //如果显示object为空，创建一个，并进行一系列初始化
        {
            m_Obj = (GameObject)UnityEngine.Object.Instantiate(m_ECharModelBase.m_ObjectRequest.asset);

			//模型的shader优化
            if (m_ModelType == MODEL_TYPE.SIM_MODEL && m_DrawObj != null && m_DrawObj.m_MObj != null)
            {
                // Only simple models whose draw object has a logic object get this render queue,
                // plus fixed colour values for the "NPC" shader; composite parts get their
                // material settings below.
                Renderer renderer = m_Obj.GetComponentInChildren<Renderer>();
                if (renderer != null)
                {
                    renderer.material.renderQueue = 2461;
                }
                if (renderer != null && renderer.material.shader.name.Equals("NPC"))
                {
                    renderer.material.SetColor("_Color", Color.white);
                    renderer.material.SetColor("_ColorAdjust", new Color(0.5f, 0.5f, 0.5f, 0.5f));
                    renderer.material.renderQueue = 2461;
                }
            }
			
			//设置动画
            m_Anim = m_Obj.GetComponent<Animation>();
        }
        else //如果显示object不为空,则重复利用只改变位置和角度
        {
            // Resets position, rotation, size and parent, so the re-parenting at the end starts
            // from the same state as a fresh instance.
            m_Obj.transform.position = Vector3.zero;
            m_Obj.transform.eulerAngles = Vector3.zero; //if no rotater and parent is player, set the angle to (0, 0, 0)
            if (m_fSize > 0)
                m_Obj.transform.localScale = new Vector3(m_fSize, m_fSize, m_fSize);
            m_Obj.transform.parent = null; //set parent of object to null
        }
		
		//节点绑定
        Transform[] ts = m_Obj.GetComponentsInChildren<Transform>();
		
		//摆放配件
        foreach (ECharModelElement element in m_Elements)
        {
			//如果不需要重建，则跳过
			if (element.m_NeedRebuild == false)
			{
				// A part whose rebuild flag is false keeps its current instance and bone binding.
				continue;
			}
			
            List<Transform> bones = new List<Transform>();
            if (null != element.m_Model) //如果配件不为NULL则删除配件，并删除配件。
            {
                // The old part instance is destroyed before its replacement is instantiated and
                // parented under the root.
                UnityEngine.Object.Destroy(element.m_Model); //destroy current model element
            }
            element.m_Model = (GameObject)UnityEngine.Object.Instantiate(element.m_ObjectRequest.asset);
            element.m_Model.transform.parent = m_Obj.transform; // send element to model manager
            element.m_Model.layer = GameMain.m_sGameMain.m_LayerDic["Player"];

            // The cast expects each part prefab's renderer to be a SkinnedMeshRenderer; its
            // material gets white colour with 0.5 alpha and a fixed render queue.
            SkinnedMeshRenderer skinnedMesh = (SkinnedMeshRenderer)(element.m_Model.renderer);
            skinnedMesh.material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 0.5f));
            skinnedMesh.material.renderQueue = 2000 + 400;

            StringHolder boneHolder = (StringHolder)(element.m_BoneNameRequest.asset);
            // Each name in the part's bone list takes the first transform under the root with that
            // name. For list ["a","b"] and children named b and a, the result is [a, b]; names
            // with no match are left out, which shortens the array.
            foreach (string name in boneHolder.content) // bind bone
            {
                foreach (Transform t in ts)
                {
                    if (t.name != name)
                    {
                        continue;
                    }
                    bones.Add(t);
                    break;
                }
            }
			
            // The order of this array must follow the mesh's bone list, so that the skin weights
            // drive the right skeleton nodes.
            skinnedMesh.bones = bones.ToArray();
        }

        // Puts the model at the owner's position and rotation, then parents it so it follows the
        // owner from now on.
        m_Obj.transform.position = m_DrawObj.m_Obj.transform.position;
        m_Obj.transform.eulerAngles = m_DrawObj.m_Obj.transform.eulerAngles;
        m_Obj.transform.parent = m_DrawObj.m_Obj.transform;

        if (m_fSize > 0) //set size of object if size greater than 0
            m_Obj.transform.localScale = new Vector3(m_fSize, m_fSize, m_fSize);

		//创建碰撞器
        CreateCollider();
		
		//设置碰撞器层
        if (m_Collider != null)
        {
            // The collider goes on the Player layer, and the owner's width is then taken from the
            // collider's X extent, or -10000 when there is no collider.
            m_Collider.gameObject.layer = GameMain.m_sGameMain.m_LayerDic["Player"];
        }
		
		//处理好模型的宽度
		m_DrawObj.m_fWidth = GetModelWidth();
		
        //角色选择中显示对象
        if (!m_DrawObj.m_Obj.active)
        {
            // If the owner object is inactive, the newly attached model is deactivated with it.
            m_DrawObj.m_Obj.SetActiveRecursively(false);
        }

        InitCamera();
		
        // Hides the placeholder that Tick may have shown during server downloads.
        m_DrawObj.ShowDefaultModel(false);
		
		m_bGenerated = true;
		
        return true;
    }

    /**
     * 获取模型身高
     */
    private float GetModelHeight()
    {
        // Returns -10000 as the value for a model without a collider.
        if (m_Collider == null) 
        {
            return -10000;
        }
        // The collider is enabled only while its bounds are read and is left disabled afterwards;
        // bounds Y from 0 to 1.8 give a height of 1.8.
        m_Collider.enabled = true; //set collider enable to true
        //compute part height
        float height = m_Collider.bounds.max.y - m_Collider.bounds.min.y;
        m_Collider.enabled = false; //set collider disable to false

        return height; //return part height
    }

    /**
     * 获取模型宽度
     */
    private float GetModelWidth()
    {
        // Same rule as the height: -10000 without a collider, otherwise the X extent measured with
        // the collider briefly enabled.
        if (m_Collider == null)
        {
            return -10000;
        }
        m_Collider.enabled = true; //set collider enable to true
        //compute part width
        float width = m_Collider.bounds.max.x - m_Collider.bounds.min.x;
        m_Collider.enabled = false; //set collider disable to false

        return width; //return part width
    }

    /**
     * 处理下摄像机聚焦对象，这个操作最终会搬到摄像机脚本里面
     */
    private void InitCamera()
    {
        // Only the local player's model becomes the depth-of-field focus, and only when the main
        // camera has HeightDepthOfField and a collider exists.
        if (m_DrawObj != null && m_DrawObj.m_MObj != null && m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME &&
            Camera.mainCamera != null)
        {
            HeightDepthOfField depthOfFile = Camera.mainCamera.GetComponent<HeightDepthOfField>();

            if (depthOfFile != null && m_Collider != null)
            {
                depthOfFile.objectFocus = m_Collider.transform;
            }
        }
    }

    /**
     * 获取shader
     */
    private void GetShader(Renderer renderer, string name)
    {
        if (renderer == null)
        {
            return;
        }

        //find path shader
        Shader shader = Shader.Find(name);

        //if shader is null, override
        if (shader == null)
        {
            // When Shader.Find cannot resolve the name, a new material is built from EShader's
            // shader, and the old main texture is copied onto it so the model keeps its image.
            Texture texture = renderer.material.mainTexture;
            renderer.material = new Material(EShader.Get().Find(name));
            renderer.material.SetTexture("_MainTex", texture);
        }
        else 
        { 
            renderer.material.shader = shader; 
        }
    }

    /**
     * 更换配件
     */
    public void ChangeElement(CHAR_PART type, string name) //change model element
    {
        foreach (ECharModelElement element in m_Elements) //if element that done with character
        {
            // Only the first element of that part type whose name differs is changed; with
            // skeleton "S", name "S_B" is compared with "S/S_B". A matching name or an unknown
            // type changes nothing and leaves the flag alone.
            if (element.m_Type == type && !element.m_Name.Equals(m_Name + "/" + name))
            {
                element.ChangeModel(m_Name + "/" + name);
                // Setting the model's flag makes Tick wait for the new bundle and then run
                // Generate again.
                m_NeedRebuild = true;
                break;
            }
        }
    }

    /**
     * 决定是否更换武器模型
     */
    public void ChangeWeapon(string name)
    {
        //如果武器名字无效，移除当前武器
        if (name == string.Empty || name == "0") 
        {
            // An empty name or "0" removes the current weapon; a null name matches neither and
            // falls through.
            if (m_Weapon != null)
            {
                m_Weapon.Destroy();
                m_Weapon = null;
            }
            return;
        }

        //如果武器名字有效，做不同处理
        if (m_Weapon != null)
        {
            // The same name returns without touching the rebuild flag, and a different name
            // reloads the existing attachment in place.
            if (m_Weapon.m_Name != name)
            {
                m_Weapon.ChangeModel(name);
            }
            else
            {
                return;
            }
        }
        else if (m_DrawObj != null && m_DrawObj.m_MObj != null) //如果没有武器绑点, 则生成绑点
        {
            // A new weapon goes to "houbei_link" for the local and other players and to
            // "shou_link" for soldier objects; other object types get none, yet the rebuild flag
            // is still set.
            if (m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME
                || m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                m_Weapon = new EWeapon(name, "houbei_link");
            }
            else if (m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
            //if soldiers and has no weapon link, generate eweapon
            {
                m_Weapon = new EWeapon(name, "shou_link");
            }
        }
        // The model flag makes Tick run Generate again before it checks the attachment's own
        // rebuild.
        m_NeedRebuild = true;
    }

    /**
     * 修改翅膀信息
     */
    public void ChangeWing(string name)
    {
        //没有翅膀,则清空翅膀
        if (name == string.Empty || name == "0")
        {            
            if (m_Wing != null)
            {
                m_Wing.Destroy();
                m_Wing = null;
            }
            return;
        }
        
        //有翅膀,做不通处理
        if (m_Wing != null)
        {
            if (m_Wing.m_Name != name)
            {
                m_Wing.ChangeModel(name);
            }
            else
            {
                return;
            }
        }
        else if(m_DrawObj != null && m_DrawObj.m_MObj != null)
        {
            // A new wing is created only when the draw object and its logic object exist;
            // otherwise only the rebuild flag is set.
            m_Wing = new EWeapon(name, "cb_link");           
        }
        
        m_NeedRebuild = true;
    }

    /**
     * 修改法宝信息
     */
    public void ChangeFabao(string name)
    {
        //法宝名字无效
        if (name == string.Empty || name == "0")
        {
            if (m_Fabao != null)
            {
                m_Fabao.Destroy();
                m_Fabao = null;
            }
            return;
        }

        if (m_Fabao != null)
        {
            if (m_Fabao.m_Name != name)
            {
                m_Fabao.ChangeModel(name);
            }
            else
            {
                return;
            }
        }
        else //如果绑点为空,则生成绑点
        {
            // Unlike the weapon and the wing, a new fabao is created without checking the owner.
            m_Fabao = new EWeapon(name, "houbei_link");
        }
        
        m_NeedRebuild = true;
    }

    /**
     * 获取配件名称
     */
    public string GetElementName(CHAR_PART type)
    {
        // Returns the first element of that type, as "<skeleton>/<part>"; simple models have no
        // elements and get an empty string.
        foreach (ECharModelElement element in m_Elements)
        {
            if (element.m_Type == type)
            {
                return element.m_Name;
            }
        }
        return string.Empty;
    }

    public void SetSize(float size)
    {
        // Only stored here; the new size takes effect the next time Generate runs.
        m_fSize = size;
    }

    /**
     * 销毁模型,在real ani remove的时候用
     */
    public void Destroy()
    {
        // Releases the skeleton and every part element, then each attachment, and finally
        // unparents and destroys the root instance.
        m_ECharModelBase.Destroy();

        foreach (ECharModelElement element in m_Elements)
        {
            element.Destroy();
        }

        m_Elements.Clear();

        if (m_Weapon != null)
        {
            m_Weapon.Destroy();
            m_Weapon = null;
        }
        
        if (m_Wing != null)
        {
            m_Wing.Destroy();
            m_Wing = null;
        }
        
        if (m_Fabao != null)
        {
            m_Fabao.Destroy();
            m_Fabao = null;
        }

        if (null != m_Obj)
        {
            m_Obj.transform.parent = null;
            UnityEngine.Object.Destroy(m_Obj);
        }
    }

    /**
     * 播放动作
     * The play mode to control how the transition is made from one aniation to another. 
     *     0: Stop all other animations when this animation fades in, 
     *     1: PlayModePlayAll - Don't stop other animations. 
     *     2: Stop the same animation while fading it in and mix it with the new animation. 
     *     3: PlayModeBlend - Blend the animation in over time.
     */
    public void PlayAnimation(EAction act)
    {
        // Nothing plays before Generate has created the object, or when the object has no
        // Animation component.
        if (null == m_Obj)
		{
            return;
		}
        
		if (null == m_Anim)
		{
            return;
		}
		
        if (act == null) //直接播放编辑态的动画
        {
            m_Anim.Play();
            return;
        }

        // An action whose clip is missing from the Animation component is ignored.
        if (m_Anim.GetClip(act.m_ActionIDS) == null) //me_ani not has pa_action action---i can not use this
        {
            return;
        }
		
		//根据动作模式设置该动作的循环方式
		if (act.m_ActionIDS == "jc_shou_ji")
		{
			// For the "jc_shou_ji" clip only, mode 0 plays it once and mode 1 loops it; other
			// modes keep the current wrap mode.
			if (act.m_ActMode == 0)
			{
				foreach (AnimationState state in m_Anim)
				{
					if (state.name == act.m_ActionIDS)
					{
						state.wrapMode = WrapMode.Once;
					}
				}
			}
			else if (act.m_ActMode == 1)
			{
				foreach (AnimationState state in m_Anim)
				{
					if (state.name == act.m_ActionIDS)
					{
						state.wrapMode = WrapMode.Loop;
					}
				}
			}
		}

        // Type 0 plays at once and stops the same layer, 1 cross-fades over 0.2 seconds, 2 queues
        // the clip and 3 queues a cross-fade; any other value does nothing.
        switch (act.m_ActType)
        {
            case 0: //act#directive end!
                // With rewind on, a clip that is already playing is rewound and every animation
                // stopped first, so the clip restarts from its beginning.
                if (act.m_bRewind) //if need rewind
                {
                    if (m_Anim.IsPlaying(act.m_ActionIDS))
                    {
                        m_Anim.Rewind(act.m_ActionIDS);
                    }
                    m_Anim.Stop(); //stop play all animation
                }
                m_Anim.Play(act.m_ActionIDS, PlayMode.StopSameLayer);
                break;
            case 1:
                m_Anim.CrossFade(act.m_ActionIDS, 0.2f);
                break;
            case 2:
                m_Anim.PlayQueued(act.m_ActionIDS);
                break;
            case 3:
                m_Anim.CrossFadeQueued(act.m_ActionIDS);
                break;
        }
    }

    /**
     * 创建碰撞框
     */
    public void CreateCollider()
    {
        if (m_Obj == null) //object is null
        {
            return;
        }

        // A collider on the root is reused, and the height becomes its bounds height plus 0.5, so
        // 1.8 gives 2.3.
        m_Collider = m_Obj.GetComponent<Collider>();
        if (m_Collider != null) //collider is not null
        {
            m_Collider.enabled = false; //set collider disable
            m_DrawObj.m_fHeight = GetModelHeight() + 0.5f;

        }
        else //collider is null
        {
            Transform[] allTransform = m_Obj.GetComponentsInChildren<Transform>();
            foreach (Transform childObj in allTransform)
            {
                // Otherwise the first node named Bip001 or Bip002 holds the collider: an existing
                // one there is reused without changing the height, or a BoxCollider is added and
                // scaled. If neither node exists, m_Collider stays null.
                if ((childObj.name.Equals("Bip001") || childObj.name.Equals("Bip002")))
                {
                    Collider collider = childObj.gameObject.GetComponent<Collider>();
                    if (null != collider)
                    {
                        m_Collider = collider;
                        m_Collider.enabled = false;
                        break;
                    }

                    m_Collider = childObj.gameObject.AddComponent<BoxCollider>();
                    
                    (m_Collider as BoxCollider).size *= m_fColliderSize;

                    m_Collider.enabled = false;

                    float size = m_fSize;
                    if (size == 0)
                    {
                        size = 1.0f;
                    }
                    
                    // Height is capped at 4: bounds height 2 with size 1 gives 3, while 3.5 with
                    // size 1 gives 4; a size of 0 counts as 1.
                    m_DrawObj.m_fHeight = Mathf.Min(4.0f, (GetModelHeight() + size)); //compute height(has no collider)
                    break;
                }
            }
        }
    }

    /**
     * 生成刚体
     */
    public void CreateRigidbody()
    {
        if (m_Obj == null)
        {
            return;
        }

        // An existing Rigidbody is reused as it is; a new one may turn only about Y and has no
        // angular drag.
        Rigidbody rigid = m_Obj.GetComponent<Rigidbody>();
        if (null != rigid)
        {
            m_Rigidbody = rigid;
            return;
        }

        m_Rigidbody = m_Obj.AddComponent<Rigidbody>();
        if (null != m_Rigidbody)
        {
            m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            m_Rigidbody.angularDrag = 0;
        }
    }
    
    /**
     * 设置模型位置
     */
    public void SetPosition(Vector3 pos)
    {
        if (null != m_Obj)
        {
            // Ignored until Generate has created the object.
            m_Obj.transform.position = pos;
        }
    }
}

/**
 * 模型的元素，大体由右边两部分组成.
 * m_ResFile + m_GameObject
 * m_ObjectRequest 指向 m_GameObject
 * m_MaterialRequest 指向 m_ResFile
 */
public class ECharModelElement
{
	/// <summary>
	/// Prefix for every element bundle path, as in "Model/S/S_B".
	/// </summary>
	public static string m_sPath = "Model/"; //default absolute path

	public AssetBundleRequest	m_ObjectRequest;	//模型对象  	加载的模型的指针，是加了上层路径的
	public AssetBundleRequest	m_BoneNameRequest;	//bonenames	加载的骨骼节点名字
	public string				m_ModelType;		//资源类型 	rendererobject/characterbase
	public CHAR_PART			m_Type;				//表现类型 	角色的不同部位(比如身体，脸部)
	public string				m_Name;				//名字		[角色名]/[角色名]_[角色不同部位名]
	public GameObject			m_Model;			//实体对象	
	public bool					m_NeedRebuild;	 	//是否需要重建
	public FileLoader			m_ResFile;			//文件		
	public FileDirect			m_FileDirect; 		//文件加载

    /// <summary>
    /// Creating an element starts its bundle load at once through Init.
    /// </summary>
    public ECharModelElement(CHAR_PART type, string name)
    {
        m_Type = type;
        m_Name = name;
        m_ResFile = FileLoader.GetLoader();

        Init();
    }
	
    public void Init()
    {
        m_NeedRebuild = true;
        // TickLoad is the loader's callback; it and IsLoadOK both start the async asset requests
        // lazily, so whichever runs first after the bundle loads issues them.
        m_ResFile.Set(m_sPath + m_Name, FileType.FILE_BUNDLE, TickLoad);
		m_FileDirect = ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT);
        m_ResFile.Load(m_FileDirect);     
        m_ObjectRequest = null;
    }

    /**
     * 判断资源是否下载完成，没有下载完成先确保下载
     */
    public bool TickLoad()
    {
        // Returns false until the bundle has loaded; after that it starts the prefab request and,
        // for parts, the "bonenames" request, each only once, and returns true before they finish.
        if (!m_ResFile.IsLoadOK()) //资源文件未载入完成
        {
            return false;
        }

        //create m_ObjecetRequest
        if (m_ObjectRequest == null)
        {
            m_ObjectRequest = m_ResFile.m_File.GetBundle().LoadAsync(m_ModelType, typeof(GameObject));
        }

        if (m_ModelType == "rendererobject" && m_BoneNameRequest == null)
        {
            m_BoneNameRequest = m_ResFile.m_File.GetBundle().LoadAsync("bonenames", typeof(StringHolder));
        }
        return true;
    }
    
	/**
	 * 判断模型是否载入完毕
	 */
    public bool IsLoadOK()
    { 
        if (!m_ResFile.IsLoadOK()) //资源文件未载入完成
        {
            return false;
        }

        // Starts the prefab request if TickLoad has not done so yet.
        if (m_ObjectRequest == null)
            m_ObjectRequest = m_ResFile.m_File.GetBundle().LoadAsync(m_ModelType, typeof(GameObject));

        if (null == m_ObjectRequest || !m_ObjectRequest.isDone) //if request is null or not done then return false
        {
            return false;
        }

        // Only parts need the bone name list; the skeleton and simple models are done once the
        // prefab request finishes.
        if (m_ModelType == "rendererobject") 
        {
            if (m_BoneNameRequest == null)
                m_BoneNameRequest = m_ResFile.m_File.GetBundle().LoadAsync("bonenames", typeof(StringHolder));

            if (null == m_BoneNameRequest || !m_BoneNameRequest.isDone)
            {
                return false;
            }
        }
        return true;
    }

    public void Destroy()
    {
        // Releases the loader and both requests, then destroys the part instance if there is one.
        if (m_ResFile != null)
        {
            m_ResFile.Clear(false);
            m_ResFile = null;
        }

        m_ObjectRequest = null;
        m_BoneNameRequest = null;
        
        if (null != m_Model)
        {
            UnityEngine.Object.Destroy(m_Model);
            m_Model = null;
        }
    }
    
    /// <summary>
    /// Loads a new bundle into the same element: the old loader is cleared and a new one started,
    /// and both requests are reset so IsLoadOK issues them again from the new bundle. The flag is
    /// set so Generate creates the part again.
    /// </summary>
    public void ChangeModel(string name)
    {
        m_Name = name;

        if (m_ResFile != null)
        {
            m_ResFile.Clear(false);
            m_ResFile = null;
        }
        m_ResFile = FileLoader.GetLoader();
        m_ResFile.Set(m_sPath + m_Name, FileType.FILE_BUNDLE, TickLoad);
		m_FileDirect = ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT);
        m_ResFile.Load(m_FileDirect);

        m_ObjectRequest = null;   //想办法把无用的卸载下去
        m_BoneNameRequest = null;

        m_NeedRebuild = true;
    }

	//服务器是否需要下载 
    public bool IsServerDownload()
	{
		if (m_FileDirect == null) {
			return false;
		}
		
		// True only while the resource comes from the server and has not finished loading; an
		// element with no direct-load record counts as not downloading.
		return (m_FileDirect.m_PosType == eResPosType.SERVER && !m_FileDirect.m_LoadOK);
	}
}

/*
 * 注意，每一个动画的播放需求都是通过外界传进来的，不是默认判定的
 */
public class EAction
{
    /// <summary>
    /// Must match a clip name in the model's Animation component, otherwise PlayAnimation ignores
    /// the action.
    /// </summary>
    public string m_ActionIDS;		//动作名字
    /// <summary>
    /// PlayAnimation reads this only for the "jc_shou_ji" clip.
    /// </summary>
    public int m_ActMode;			//动作模式 0 normal 1 循环
    public int m_ActType;			//动作类型 0 播放1遍1倍速 1 渐变1遍 2 排队播放1遍 3 渐变排队1遍
    public float m_CurrentPercent;	//动画将要播放的进度？
    public float m_LastPercent;		//动画播放到的地方？
    public bool m_IsOver;		 	//是否全部播放完了
    /// <summary>
    /// Defaults to true, so type 0 actions restart their clip unless this is turned off.
    /// </summary>
    public bool m_bRewind = true;	//是否需要确保动作回退到初始状态
}
