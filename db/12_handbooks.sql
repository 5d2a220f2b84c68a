-- Handbooks of the costing and recipe jobs (Technolog): work shifts (ShiftsForm through
-- masterDB.createDA_Shifts) and recipe elements (ElReception). The costing items (tbStatPlan,
-- tbStatFact) are in 020_tables_technolog.sql and are read and written by the forms' own SQL.

-- Work shifts. The code is given by the client (ShiftsForm numbers a new row after the largest
-- code loaded) and may be changed by updShift.
CREATE TABLE tbShifts (
    Id_Shift            tinyint NOT NULL PRIMARY KEY,
    Name_Shift          varchar(50) COLLATE ci NOT NULL,
    Start_Working_Time  smalldatetime,
    End_Working_Time    smalldatetime
);

-- Recipe elements (water, leaven, ...): a recipe line with ElemRecipe = 1 holds IdElRec in its PNT.
-- EdIzId is the element's unit (SprEdIz), IdSort its grade (tbSort). The older production-recipe screen
-- (025 _FactReception) names every line, an element too, through SprTovar by its PNT: an element is
-- numbered with the goods and has a goods row of its name, unit and grade (in no production type).
CREATE TABLE tbElRec (
    IdElRec     int PRIMARY KEY DEFAULT nextval(pg_get_serial_sequence('sprtovar', 'pnt')),
    NameElRec   varchar(50) COLLATE ci NOT NULL,
    EdIzId      smallint NOT NULL,
    IdSort      tinyint
);

CREATE FUNCTION tbElRecGoods() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    IF TG_OP = 'INSERT' THEN
        INSERT INTO SprTovar (PNT, NameT, NameTov, EdIzID, IdSort)
        VALUES (NEW.IdElRec, NEW.NameElRec, left(NEW.NameElRec, 30), NEW.EdIzId, NEW.IdSort);
    ELSIF TG_OP = 'UPDATE' THEN
        UPDATE SprTovar SET NameT = NEW.NameElRec, NameTov = left(NEW.NameElRec, 30), EdIzID = NEW.EdIzId,
            IdSort = NEW.IdSort WHERE PNT = NEW.IdElRec;
    ELSE
        DELETE FROM SprTovar WHERE PNT = OLD.IdElRec;
    END IF;
    RETURN NULL;
END $$;
CREATE TRIGGER tbElRecGoods AFTER INSERT OR UPDATE OR DELETE ON tbElRec FOR EACH ROW EXECUTE FUNCTION tbElRecGoods();

-- dbo.[selShifts]: the shifts, by code.
CREATE FUNCTION selShifts()
RETURNS TABLE(Id_Shift tinyint, Name_Shift varchar(50), Start_Working_Time smalldatetime, End_Working_Time smalldatetime)
LANGUAGE sql STABLE AS $$
    SELECT s.Id_Shift, s.Name_Shift, s.Start_Working_Time, s.End_Working_Time
    FROM tbShifts s ORDER BY s.Id_Shift
$$;

-- dbo.[insShift]: a new shift with the code the client gives; a shift without a name is refused
-- by the table.
CREATE FUNCTION insShift(ID_SHIFT tinyint, NAME_SHIFT varchar(50),
    START_WORKING_TIME smalldatetime DEFAULT NULL, END_WORKING_TIME smalldatetime DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO tbShifts (Id_Shift, Name_Shift, Start_Working_Time, End_Working_Time)
    VALUES (insShift.ID_SHIFT, insShift.NAME_SHIFT, insShift.START_WORKING_TIME, insShift.END_WORKING_TIME)
$$;

-- dbo.[updShift]: the shift loaded as ID_SHIFT gets the code NEW_ID_SHIFT and the other values.
-- The count lets the adapter see a shift that is no longer there.
CREATE FUNCTION updShift(ID_SHIFT tinyint, NEW_ID_SHIFT tinyint, NAME_SHIFT varchar(50),
    START_WORKING_TIME smalldatetime DEFAULT NULL, END_WORKING_TIME smalldatetime DEFAULT NULL,
    OUT rows_affected int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    UPDATE tbShifts SET Id_Shift = updShift.NEW_ID_SHIFT, Name_Shift = updShift.NAME_SHIFT,
        Start_Working_Time = updShift.START_WORKING_TIME, End_Working_Time = updShift.END_WORKING_TIME
    WHERE tbShifts.Id_Shift = updShift.ID_SHIFT;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;

-- dbo.[delShift]
CREATE FUNCTION delShift(ID_SHIFT tinyint, OUT rows_affected int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    DELETE FROM tbShifts WHERE tbShifts.Id_Shift = delShift.ID_SHIFT;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
