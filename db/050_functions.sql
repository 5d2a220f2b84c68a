-- Scalar functions that the program's T-SQL calls inside its statements (dbo.GetTovName(...) etc.).
-- The stored procedures (called by RPC) are not here: each is written with the job that calls it,
-- in that job's own db/ file, as a function (the convention is at the top of stubs/SqlServer/Program.cs).

-- Display name of an item (product or raw material): its full name.
CREATE FUNCTION GetTovName(PNT int) RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT rtrim(t.NameT) FROM SprTovar t WHERE t.PNT = GetTovName.PNT
$$;

-- Display name of a raw material in a document line: full name followed by its grade, if any.
CREATE FUNCTION GetNameSyrie(PNT int) RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT rtrim(t.NameT) || coalesce(' ' || nullif(rtrim(s.NameSort), ''), '')
    FROM SprTovar t LEFT JOIN tbSort s ON s.IdSort = t.IdSort
    WHERE t.PNT = GetNameSyrie.PNT
$$;

-- Next number of a normative recipe of a production type.
CREATE FUNCTION GetNormRecNumDoc(IdEnterprise int) RETURNS int LANGUAGE sql STABLE AS $$
    SELECT coalesce(max(c.NumDoc), 0) + 1 FROM tbNormRecCaption c
    WHERE c.IdEnterprise = GetNormRecNumDoc.IdEnterprise
$$;

-- Remains of an item in a store at the end of a day: arrivals (VidDoc 1) less disposals (VidDoc 2)
-- of the store's documents dated up to that day. KodSkl -1 (or NULL) = all stores. The quantity does
-- not depend on the valuation method; the parameter is kept because the callers pass it.
CREATE FUNCTION GetOstatok(IdMetodOcenki int, KodSkl int, PNT int, OnDate timestamp)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(CASE c.VidDoc WHEN 1 THEN s.KolF WHEN 2 THEN -s.KolF ELSE 0 END), 0)
    FROM tbDocString s JOIN tbDocCaption c ON c.IdDoc = s.IdDoc
    WHERE s.PNT = GetOstatok.PNT
      AND (GetOstatok.KodSkl IS NULL OR GetOstatok.KodSkl = -1 OR c.KodSkl = GetOstatok.KodSkl)
      AND c.DateDoc < date_trunc('day', coalesce(GetOstatok.OnDate, localtimestamp)) + interval '1 day'
$$;

-- Price of an item in a store at the end of a day by the valuation method (tbMetodOcenki):
--   4       planned: the catalogue price SprTovar.CenO;
--   2       FIFO: the price of the earliest arrival not yet used up by the disposals;
--   3       the price of the latest arrival;
--   other   (1, and 0 = not chosen) the moving weighted average: each priced arrival averages its
--           price into the stock on hand, disposals lower the stock at the average price.
-- Only arrivals with a price count for the price; when there is none, the catalogue price is given
-- (0 if that is empty too). KodSkl -1 (or NULL) = all stores.
CREATE FUNCTION GetCena(IdMetodOcenki int, KodSkl int, PNT int, OnDate timestamp)
RETURNS numeric LANGUAGE plpgsql STABLE AS $$
#variable_conflict use_column
DECLARE
    m       record;
    rem     numeric := 0;
    issued  numeric := 0;
    cum     numeric := 0;
    price   numeric;
    lastp   numeric;
    dayEnd  timestamp := date_trunc('day', coalesce(GetCena.OnDate, localtimestamp)) + interval '1 day';
BEGIN
    IF GetCena.IdMetodOcenki IS DISTINCT FROM 4 THEN
        IF GetCena.IdMetodOcenki = 2 THEN
            SELECT coalesce(sum(s.KolF), 0) INTO issued
            FROM tbDocString s JOIN tbDocCaption c ON c.IdDoc = s.IdDoc
            WHERE s.PNT = GetCena.PNT AND c.VidDoc = 2 AND c.DateDoc < dayEnd
              AND (GetCena.KodSkl IS NULL OR GetCena.KodSkl = -1 OR c.KodSkl = GetCena.KodSkl);
        END IF;
        FOR m IN
            SELECT c.VidDoc, s.KolF, s.CenO
            FROM tbDocString s JOIN tbDocCaption c ON c.IdDoc = s.IdDoc
            WHERE s.PNT = GetCena.PNT AND c.VidDoc IN (1, 2) AND c.DateDoc < dayEnd
              AND (GetCena.KodSkl IS NULL OR GetCena.KodSkl = -1 OR c.KodSkl = GetCena.KodSkl)
            ORDER BY c.DateDoc, c.VidDoc, c.IdDoc, s.IdStr
        LOOP
            IF m.VidDoc = 1 THEN
                IF m.CenO > 0 THEN
                    lastp := m.CenO;
                    IF GetCena.IdMetodOcenki = 2 THEN
                        cum := cum + m.KolF;
                        IF price IS NULL AND cum > issued THEN
                            price := m.CenO;
                        END IF;
                    ELSIF GetCena.IdMetodOcenki = 3 THEN
                        price := m.CenO;
                    ELSIF price IS NULL OR greatest(rem, 0) + m.KolF <= 0 THEN
                        price := m.CenO;
                    ELSE
                        price := (greatest(rem, 0) * price + m.KolF * m.CenO) / (greatest(rem, 0) + m.KolF);
                    END IF;
                END IF;
                rem := rem + m.KolF;
            ELSE
                rem := rem - m.KolF;
            END IF;
        END LOOP;
        IF GetCena.IdMetodOcenki = 2 AND price IS NULL THEN
            price := lastp;
        END IF;
    END IF;
    IF price IS NULL THEN
        SELECT t.CenO INTO price FROM SprTovar t WHERE t.PNT = GetCena.PNT;
    END IF;
    RETURN round(coalesce(price, 0), 3);
END
$$;
