/*
 * Keeps a fixed-size, oldest-first list of submitted input lines with a browsing cursor. NextEntry
 * and PreviousEntry (and StepForward and StepBackward) move the cursor through the stored entries
 * and one extra live slot at index count that holds CurrentEntry, wrapping around at both ends. An
 * edit made while a stored entry is shown overwrites it in place, and its first original is kept
 * in savedEntry. CommitEntry and CommitCurrent put that original back and push the edited text to
 * the newest position, then reset the cursor to the live slot.
 */
using System.Text;

public class InputHistory {
    ///储存历史记录的数组
    private string[] entries;
    ///记录历史容量，超过容量的按先后踢出
    private int capacity;
    /// <summary>
    /// Number of slots in use. AppendEntry only increments it while it is below capacity, so it
    /// never exceeds capacity and entries[count - 1] is the newest entry.
    /// </summary>
    private int count;

    /// <summary>
    /// Browsing position from 0 to count. The value count means the live slot (CurrentEntry), not a
    /// stored entry.
    /// </summary>
    private int cursor;

    /// <summary>
    /// Same reset as ResetState, but public: the cursor goes back to the live slot, and the live
    /// text and edit stash are cleared.
    /// </summary>
    public void ResetEditing() {
        cursor = count;
        CurrentEntry = "";
        savedIndex = -1;
        savedEntry = "";
    }

    /// <summary>
    /// Joins every slot with '$', unused empty ones included; e.g. capacity 3 holding a and b gives
    /// a$b$. The last slot is appended after the loop, so capacity must be at least one.
    /// </summary>
    public virtual string JoinEntries() {
        StringBuilder tempBuilder = new StringBuilder(5);
        for (int i = 0; i < capacity - 1; i++) {
            tempBuilder.Append(entries[i]);
            tempBuilder.Append('$');
        }
        tempBuilder.Append(entries[capacity - 1]);
        return tempBuilder.ToString();
    }

    /// <summary>
    /// Text of the live, uncommitted line, shown when cursor equals count.
    /// </summary>
    public string CurrentEntry;
    /// <summary>
    /// 修改整个历史的某一数据
    /// </summary>
    /// <param name="value"></param>
    ///
    public void SetCurrentEntry(string value) {
        if (value == "") // 不记录空字符串
            return;
        if (cursor == count) {  // 目前显示最后一个历史数据
            CurrentEntry = value;
        } else { // 目前显示历史中的一个
            if (savedIndex != cursor) { // 只保存第一次修改前的原值
                savedEntry = (string)entries[cursor].Clone();
                savedIndex = cursor;
            }
            // The stored entry changes at once; the commit methods later restore it from
            // savedEntry.
            entries[cursor] = value;
        }
    }

    /// <summary>
    /// 获取历史的后一个,无后返回最后一个
    /// </summary>
    /// <returns>历史字符串</returns>
    public string NextEntry() {
        // This is min(count, capacity); because count never exceeds capacity, it equals count.
        int templength = count < capacity ? count : capacity;
        if (templength == 0)
            return CurrentEntry;
        // Stepping forward from the live slot wraps to 0, the oldest entry. For example, with 3
        // entries, cursor 2 goes to 3 and returns CurrentEntry, and cursor 3 goes to 0 and returns
        // entries[0].
        if (cursor <= templength - 1) {
            ++cursor;
        } else {
            cursor = 0;
        }
        if (cursor == templength) // 最后一个
            return CurrentEntry;
        return entries[cursor];
    }

    /// <summary>
    /// 获取历史的前一个，无前返回最后一个
    /// </summary>
    /// <returns>历史字符串</returns>
    public string PreviousEntry() {
        int templength = count < capacity ? count : capacity;
        if (templength == 0)
            return CurrentEntry;
        // Stepping back from 0 wraps to the live slot. From the live slot, e.g. cursor 3 with 3
        // entries, it steps to 2, the newest stored entry.
        if (cursor > 0) {
            --cursor;
        } else {
            cursor = templength;
        }
        if (cursor == templength) // 最后一个
            return CurrentEntry;
        return entries[cursor];
    }

    /// <summary>
    /// 把该数移动到最后一个
    /// </summary>
    /// <param name="index"></param>
    private void MoveToEnd(int index) {
        // Shifts the entries after index one slot toward the start and puts the moved value in the
        // newest slot; e.g. [a,b,c] with count 3 and MoveToEnd(0) gives [b,c,a]. The count is
        // unchanged.
        string temp = entries[index];
        if (count < capacity) { // 数组末端未被占用
            for (int i = index; i < count - 1; ++i) {
                entries[i] = entries[i + 1];
            }
            entries[count - 1] = temp;
        } else {
            for (int i = index; i < capacity - 1; ++i) {
                entries[i] = entries[i + 1];
            }
            entries[capacity - 1] = temp;
        }
    }

    public void CommitEntry() {
        // While an edited stored entry is pending, the line to commit is its edited text;
        // otherwise it is the live text.
        string tempstr = savedIndex != -1 ? entries[savedIndex] : CurrentEntry;
        if (savedIndex != -1) { // 正在访问历史中的某项，且没有修改
            // The edited slot gets its original back, so the edit is added as a new entry instead
            // of rewriting history. For example, with capacity 5 and [a,b,c], editing a to ax and
            // committing leaves [a,b,c,ax].
            if (savedEntry != entries[savedIndex]) {
                tempstr = entries[savedIndex];
                entries[savedIndex] = savedEntry;
            }
        } else {
            if (CurrentEntry == "") { // 正在访问最后一个，且为空
                ResetState();
                return;    // 未修改历史记录
            }
        }

        // 包含了查询到的历史数据中可能没有tempstr这种情况，因为之前已经处理过了
        int opertemp = -1;
        // Exact-match search over all slots. An existing copy is moved to the newest position
        // instead of being stored twice.
        for (int i = 0; i < capacity; ++i) {
            if (entries[i] == tempstr) {
                opertemp = i;
                break;
            }
        }
        if (opertemp != -1)
            MoveToEnd(opertemp);
        else
            AppendEntry(tempstr);
        // This runs after AppendEntry, so cursor picks up the new count.
        ResetState();
    }

    private void ResetState() {
        cursor = count;
        CurrentEntry = "";
        savedIndex = -1;
        savedEntry = "";
    }

    public override string ToString() {
        StringBuilder tempBuilder = new StringBuilder(5);
        for (int i = 0; i < capacity - 1; i++) {
            tempBuilder.Append(entries[i]);
            tempBuilder.Append('$');
        }
        tempBuilder.Append(entries[capacity - 1]);
        return tempBuilder.ToString();
    }

    /// <summary>
    /// Same steps as SetCurrentEntry.
    /// </summary>
    public void SetCurrentEntryValue(string str) {
        if (str == "") // 不记录空字符串
            return;
        if (cursor == count) {  // 目前显示最后一个历史数据
            CurrentEntry = str;
        } else { // 目前显示历史中的一个
            if (savedIndex != cursor) { // 只保存第一次修改前的原值
                savedEntry = (string)entries[cursor].Clone();
                savedIndex = cursor;
            }
            entries[cursor] = str;
        }
    }

    /// <summary>
    /// Same steps as PreviousEntry.
    /// </summary>
    public string StepBackward() {
        int templength = count < capacity ? count : capacity;
        if (templength == 0)
            return CurrentEntry;
        if (cursor > 0) {
            --cursor;
        } else {
            cursor = templength;
        }
        if (cursor == templength) // 最后一个
            return CurrentEntry;
        return entries[cursor];
    }

    /// <summary>
    /// Same steps as CommitEntry.
    /// </summary>
    public void CommitCurrent() {
        string tempstr = savedIndex != -1 ? entries[savedIndex] : CurrentEntry;
        if (savedIndex != -1) { // 正在访问历史中的某项，且没有修改
            if (savedEntry != entries[savedIndex]) {
                tempstr = entries[savedIndex];
                entries[savedIndex] = savedEntry;
            }
        } else { // 否则正在访问最后一个
            if (CurrentEntry == "") { // 访问最后一个，且为空
                ResetState();
                return;    // 未修改历史记录
            }
        }

        // 包含了查询到的历史数据中可能没有tempstr这种情况，因为之前已经处理过了
        int opertemp = -1;
        for (int i = 0; i < capacity; ++i) {
            if (entries[i] == tempstr) {
                opertemp = i;
                break;
            }
        }
        if (opertemp != -1)
            MoveToEnd(opertemp);
        else
            AppendEntry(tempstr);
        ResetState();
    }

    /// <summary>
    /// Same reset as ResetState.
    /// </summary>
    public void ResetSelection() {
        cursor = count;
        CurrentEntry = "";
        savedIndex = -1;
        savedEntry = "";
    }

    /// <summary>
    /// 插入一项到历史记录
    /// </summary>
    /// <param name="value"></param>
    private void AppendEntry(string value) {
        // When the array is full, index 0 (the oldest entry) is dropped by shifting left; e.g.
        // capacity 3 holding [a,b,c] plus d gives [b,c,d].
        if (count < capacity) {
            entries[count++] = value;
        } else {
            for (int i = 0; i < capacity - 1; ++i) {
                entries[i] = entries[i + 1];
            }
            entries[capacity - 1] = value;
        }
    }


    public InputHistory(int len) {
        entries = new string[len];
        // Slots start as empty strings rather than null. Because cursor 0 equals count 0, browsing
        // starts on the live slot.
        for (int i = 0; i < len; ++i) {
            entries[i] = "";
        }
        CurrentEntry = "";
        savedEntry = "";
        savedIndex = -1;
        capacity = len;
        count = 0;
        cursor = 0;
    }

    /// <summary>
    /// Original text of the stored entry being edited, and its index. A savedIndex of -1 means no
    /// stored entry has been edited since the last reset. Only one original is held at a time.
    /// </summary>
    private string savedEntry;
    private int savedIndex;

    /// <summary>
    /// Same steps as NextEntry.
    /// </summary>
    public string StepForward() {
        int templength = count < capacity ? count : capacity;
        if (templength == 0)
            return CurrentEntry;
        if (cursor <= templength - 1) {
            ++cursor;
        } else {
            cursor = 0;
        }
        if (cursor == templength) // 最后一个
            return CurrentEntry;
        return entries[cursor];
    }
}
