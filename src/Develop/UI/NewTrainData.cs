/// <summary>
/// Training result state: destination type, id and value, four added values, operation type, item
/// id, state and costs. Clear zeroes only the four added values.
/// </summary>
public class NewTrainData
{
	public byte					curDestType; 	// 培养完成后返回的部位数目
	public int 					curDestId = -1;	// 培养之后需要显示的项
	public int 					curDestPotential; // 培养之后返回的项的数值
	public int[] 				trainAddData = new int[4]; // 返回的加点数据
	public NewTrainOperateType  operateType;	// 培养类型
	public int 					itemid = 2210019;
	public NewTrainState 		newTrainState;	// 培养状态
	
	public int					itemybcost;		// 元宝培养消耗数
	public int					moneytrainybcost;		// 金钱培养消耗数
	
	public void Clear() {
		for(int i = 0; i < 4; i++){
			trainAddData[i] = 0;	
		}
	}
}
